<%@ Page Language="C#" %>
<html>
<body>
  <form method="post" action="default.aspx">
    Name: <input type="text" name="Name" />
    <input type="submit" value="Send" />
  </form>
  <p><%: Welnevik.Web.MVCContext.Current["ResultText"] %></p>
</body>
</html>
