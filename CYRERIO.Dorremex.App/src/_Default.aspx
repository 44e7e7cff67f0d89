<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Default.aspx.cs" Inherits="CYRERIO.Dorremex.App._Default" %>
<html>
<body>
  <form id="form1" runat="server">
  </form>
</body>
</html>
