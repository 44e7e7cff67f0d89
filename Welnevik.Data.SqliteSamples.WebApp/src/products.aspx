<%@ Page Language="C#" MasterPageFile="~/Site1.Master" %>
<%@ Import Namespace="Welnevik.Web" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<% var a = (Welnevik.Data.SqliteSamples.WebApp.Codes.Controllers.Products)MVCContext.Current.ViewData; %>
<form method="get" action="products.aspx">
  Name <input name="ProductName" value="<%: a.ProductName %>" />
  Price from <input name="PriceFrom" value="<%: a.PriceFrom %>" /> to <input name="PriceTo" value="<%: a.PriceTo %>" />
  Order by <input name="OrderField" value="<%: a.OrderField %>" />
  <input type="submit" value="Search" />
</form>
<p><%= a.DataPage.RecordCount %> products</p>
<table>
  <tr><th>Name</th><th>Unit price</th></tr>
  <% foreach (var p in a.Records) { %>
  <tr><td><%: p.ProductName %></td><td><%: p.UnitPrice %></td></tr>
  <% } %>
</table>
</asp:Content>
