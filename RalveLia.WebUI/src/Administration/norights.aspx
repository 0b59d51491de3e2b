<%@ Page language="c#" Codebehind="norights.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Administration.norights" %>
<%@ Register TagPrefix="uc1" TagName="GenericFooter" Src="../UserControls/GenericFooter.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>RalveLia</title>
		<link href="../styles/styles.css" type="text/css" rel="stylesheet">
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<div class="header">RalveLia <asp:LinkButton id="btnLogout" runat="server" CausesValidation="False">Logout</asp:LinkButton></div>
			<p><asp:Label id="lblNoRights" runat="server" CssClass="message"></asp:Label></p>
			<p><a href="../Statistics/users.aspx">Statistics</a></p>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
