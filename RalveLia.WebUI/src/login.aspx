<%@ Page language="c#" Codebehind="login.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Login" %>
<%@ Register TagPrefix="uc1" TagName="GenericFooter" Src="UserControls/GenericFooter.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>RalveLia - Login</title>
		<link href="styles/styles.css" type="text/css" rel="stylesheet">
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<p><asp:Image id="Image1" runat="server" ImageUrl="images/logo.gif"></asp:Image></p>
			<table class="login">
				<tr>
					<td><asp:Label id="lblUserName" runat="server"></asp:Label></td>
					<td><asp:TextBox id="txtUser" runat="server"></asp:TextBox></td>
				</tr>
				<tr>
					<td><asp:Label id="lblPassword" runat="server"></asp:Label></td>
					<td><asp:TextBox id="txtPassword" runat="server" TextMode="Password"></asp:TextBox></td>
				</tr>
				<tr>
					<td></td>
					<td><asp:ImageButton id="btnLogin" runat="server" ImageUrl="images/login.gif" AlternateText="Login"></asp:ImageButton></td>
				</tr>
			</table>
			<p><asp:Label id="lblMsg" runat="server" CssClass="message" Visible="False"></asp:Label></p>
			<p><asp:Label id="lblLicensee" runat="server"></asp:Label></p>
			<p><asp:Label id="lblProvided" runat="server"></asp:Label> <asp:Label id="lblDistributed" runat="server"></asp:Label>
				<a href="<%= strLink %>"><asp:Image id="imgLogo" runat="server" ImageUrl="images/distributor.gif"></asp:Image></a></p>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
