<%@ Page language="c#" Codebehind="Support.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.support" %>
<%@ Register TagPrefix="uc1" TagName="HeaderSupport" Src="UserControls/HeaderSupport.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GenericFooter" Src="UserControls/GenericFooter.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>RalveLia - <%= strPageHeader %></title>
		<link href="styles/styles.css" type="text/css" rel="stylesheet">
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:HeaderSupport id="HeaderSupport1" runat="server"></uc1:HeaderSupport>
			<h2><%= strPageHeader %></h2>
			<h3><%= strHeader %></h3>
			<table>
				<tr><td><%= strEmailHeader %></td><td><a href="mailto:<%= strEmail %>"><%= strEmail %></a></td></tr>
				<tr><td><%= strPhoneHeader %></td><td><%= strPhone %></td></tr>
				<tr><td><%= strOnlineHeader %></td><td><a href="<%= strOnline %>"><%= strOnline %></a></td></tr>
			</table>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
