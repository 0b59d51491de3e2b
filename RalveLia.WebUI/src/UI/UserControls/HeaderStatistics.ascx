<%@ Control Language="c#" AutoEventWireup="false" Codebehind="HeaderStatistics.ascx.cs" Inherits="RalveLia.WebUI.UI.UserControls.HeaderStatistics" %>
<div class="header">RalveLia
	<a href="overview.aspx"><%= strOverview %></a> |
	<a href="overtime.aspx"><%= strOvertime %></a> |
	<a href="attendance.aspx"><%= strAttendance %></a> |
	<a href="daysummary.aspx"><%= strDaySummary %></a> |
	<a href="runtime.aspx"><%= strProgramRuntime %></a> |
	<a href="msoffice.aspx"><%= strDocumentMonitoring %></a> |
	<a href="ieactivity.aspx"><%= strInternetActivity %></a> |
	<a href="users.aspx"><%= strUsersActivity %></a> |
	<a href="../Administration/accounts.aspx">Administration</a> |
	<a href="<%= strHelpPage %>" target="_blank">?</a>
</div>
