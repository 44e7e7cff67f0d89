<%@ Page Language="C#" %>
<html>
<body>
  <p>TestFilter: <%: Welnevik.Web.MVCContext.Current["TestFilter"] %></p>
</body>
</html>
