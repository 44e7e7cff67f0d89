<%@ Page Language="C#" MasterPageFile="~/Site1.Master" %>
<%@ Import Namespace="Welnevik.Web" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<% var a = (Welnevik.Data.SqliteSamples.WebApp.Codes.Controllers.Customers)MVCContext.Current.ViewData; %>
<form method="get" action="customers.aspx">
  Company <input name="CompanyName" value="<%: a.CompanyName %>" />
  City <select name="City"><option value="">(all)</option>
    <% foreach (var c in a.Citys) { %><option<%= c.City == a.City ? " selected" : "" %>><%: c.City %></option><% } %>
  </select>
  Region <select name="Region"><option value="">(all)</option>
    <% foreach (var r in a.Regions) { %><option<%= r.Region == a.Region ? " selected" : "" %>><%: r.Region %></option><% } %>
  </select>
  Country <select name="Country"><option value="">(all)</option>
    <% foreach (var c in a.Countrys) { %><option<%= c.Country == a.Country ? " selected" : "" %>><%: c.Country %></option><% } %>
  </select>
  <input type="submit" value="Search" />
</form>
<p><%= a.DataPage.RecordCount %> customers</p>
<table>
  <tr><th>Company</th><th>City</th><th>Region</th><th>Country</th></tr>
  <% foreach (var c in a.Records) { %>
  <tr><td><%: c.CompanyName %></td><td><%: c.City %></td><td><%: c.Region %></td><td><%: c.Country %></td></tr>
  <% } %>
</table>
</asp:Content>
