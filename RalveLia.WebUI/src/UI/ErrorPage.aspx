<%@ Page language="c#" Codebehind="ErrorPage.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.UI.ErrorPage" %>
<%@ Register TagPrefix="uc1" TagName="GenericHeader" Src="UserControls/GenericHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GenericFooter" Src="../UserControls/GenericFooter.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>RalveLia - Error</title>
		<link href="../styles/styles.css" type="text/css" rel="stylesheet">
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:GenericHeader id="GenericHeader1" runat="server"></uc1:GenericHeader>
			<h2>An error occurred</h2>
			<p>The page could not be shown. <a href="../Default.aspx">Back to the start page</a></p>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
