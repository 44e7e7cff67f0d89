<%@ Page Language="C#" MasterPageFile="~/Site1.Master" %>
<%@ Import Namespace="Welnevik.Web" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<% var d = ((Welnevik.Data.SqliteSamples.WebApp.Codes.Controllers.EmployeeEditor)MVCContext.Current.ViewData).Data ?? new Welnevik.Data.SqliteSamples.Modules.Employee(); %>
<%-- An empty ID saves a new employee. --%>
<form method="post" action="employeeeditor.aspx">
  <input type="hidden" name="ID" value="<%: d.EmployeeID %>" />
  <p>First name <input name="FirstName" value="<%: d.FirstName %>" /></p>
  <p>Last name <input name="LastName" value="<%: d.LastName %>" /></p>
  <p>City <input name="City" value="<%: d.City %>" /></p>
  <p>Region <input name="Region" value="<%: d.Region %>" /></p>
  <input type="submit" value="Save" />
</form>
</asp:Content>
