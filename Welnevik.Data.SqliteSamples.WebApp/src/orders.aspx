<%@ Page Language="C#" MasterPageFile="~/Site1.Master" %>
<%@ Import Namespace="Welnevik.Web" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<% var a = (Welnevik.Data.SqliteSamples.WebApp.Codes.Controllers.Orders)MVCContext.Current.ViewData; %>
<form method="get" action="orders.aspx">
  Employee <select name="EmployeeID"><option value="">(all)</option>
    <% foreach (var e in a.Employees) { %><option value="<%: e.EmployeeID %>"<%= e.EmployeeID == a.EmployeeID ? " selected" : "" %>><%: e.FirstName %> <%: e.LastName %></option><% } %>
  </select>
  Customer <select name="CustomerID"><option value="">(all)</option>
    <% foreach (var c in a.Customers) { %><option value="<%: c.CustomerID %>"<%= c.CustomerID == a.CustomerID ? " selected" : "" %>><%: c.CompanyName %></option><% } %>
  </select>
  Ordered <input name="OrderDateFrom" value="<%: a.OrderDateFrom %>" /> to <input name="OrderDateTo" value="<%: a.OrderDateTo %>" />
  Required <input name="RequiredDateFrom" value="<%: a.RequiredDateFrom %>" /> to <input name="RequiredDateTo" value="<%: a.RequiredDateTo %>" />
  Order by <input name="OrderField" value="<%: a.OrderField %>" />
  <input type="submit" value="Search" />
</form>
<p><%= a.DataPage.RecordCount %> orders</p>
<table>
  <tr><th>Order</th><th>Customer</th><th>Employee</th><th>Ordered</th><th>Required</th></tr>
  <% foreach (var o in a.Records) { %>
  <tr><td><a href="orderdetail.aspx?OrderID=<%= o.OrderID %>"><%= o.OrderID %></a></td><td><%: o.CompanyName %></td><td><%: o.FirstName %> <%: o.LastName %></td><td><%: o.OrderDate %></td><td><%: o.RequiredDate %></td></tr>
  <% } %>
</table>
</asp:Content>
