<%@ Control Language="c#" AutoEventWireup="false" Codebehind="headeradmin.ascx.cs" Inherits="RalveLia.WebUI.UI.UserControls.HeaderAdmin" %>
<div class="header">
	<asp:Label id="Label1" runat="server">RalveLia</asp:Label>
	<a href="musers.aspx"><%= strMonitoredUsers %></a> |
	<a href="accounts.aspx"><%= strAdministrativeUserAccounts %></a> |
	<a href="groups.aspx"><%= strGroupManagement %></a> |
	<a href="settings.aspx"><%= strSettings %></a> |
	<a href="../Statistics/users.aspx">Statistics</a> |
	<a href="<%= strHelpPage %>" target="_blank">?</a>
</div>
