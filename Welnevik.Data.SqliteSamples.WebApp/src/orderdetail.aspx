<%@ Page Language="C#" MasterPageFile="~/Site1.Master" %>
<%@ Import Namespace="Welnevik.Web" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<% var a = (Welnevik.Data.SqliteSamples.WebApp.Codes.Controllers.OrderDetail)MVCContext.Current.ViewData; %>
<p>Order <%= a.Record.OrderID %>: <%: a.Record.CompanyName %>, <%: a.Record.FirstName %> <%: a.Record.LastName %>,
  ordered <%: a.Record.OrderDate %>, required <%: a.Record.RequiredDate %></p>
<table>
  <tr><th>Product</th><th>Unit price</th><th>Quantity</th><th>Discount</th></tr>
  <% foreach (var d in a.Details) { %>
  <tr><td><%: d.ProductName %></td><td><%: d.UnitPrice %></td><td><%= d.Quantity %></td><td><%= d.Discount %></td></tr>
  <% } %>
</table>
</asp:Content>
