<%@ Page Language="C#" MasterPageFile="~/Site1.Master" %>
<%@ Import Namespace="Welnevik.Web" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<% var a = (Welnevik.Data.SqliteSamples.WebApp.Codes.Controllers.Employees)MVCContext.Current.ViewData; %>
<form method="get" action="employees.aspx">
  First name <input name="FirstName" value="<%: a.FirstName %>" />
  Last name <input name="LastName" value="<%: a.LastName %>" />
  City <select name="City"><option value="">(all)</option>
    <% foreach (var c in a.Citys) { %><option<%= c.City == a.City ? " selected" : "" %>><%: c.City %></option><% } %>
  </select>
  Region <select name="Region"><option value="">(all)</option>
    <% foreach (var r in a.Regions) { %><option<%= r.Region == a.Region ? " selected" : "" %>><%: r.Region %></option><% } %>
  </select>
  <input type="submit" value="Search" />
</form>
<p><a href="employeeeditor.aspx">New employee</a></p>
<table>
  <tr><th>First name</th><th>Last name</th><th>City</th><th>Region</th></tr>
  <% foreach (var e in a.Records) { %>
  <tr><td><a href="employeeeditor.aspx?ID=<%: e.EmployeeID %>"><%: e.FirstName %></a></td><td><%: e.LastName %></td><td><%: e.City %></td><td><%: e.Region %></td></tr>
  <% } %>
</table>
</asp:Content>
