<%@ Page language="c#" Codebehind="accounts.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Administration.accounts" %>
<%@ Register TagPrefix="uc1" TagName="HeaderAdmin" Src="../UI/UserControls/headeradmin.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GenericFooter" Src="../UserControls/GenericFooter.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>RalveLia - <%= strPageHeader %></title>
		<link href="../styles/styles.css" type="text/css" rel="stylesheet">
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:HeaderAdmin id="HeaderAdmin1" runat="server"></uc1:HeaderAdmin>
			<asp:LinkButton id="btnLogout" runat="server" CausesValidation="False">Logout</asp:LinkButton>
			<h2><%= strPageHeader %></h2>
			<asp:DataGrid id="dtgAccounts" runat="server" AutoGenerateColumns="False" CssClass="grid">
				<Columns>
					<asp:BoundColumn DataField="Login" HeaderText="Login"></asp:BoundColumn>
					<asp:BoundColumn DataField="Name" HeaderText="Name"></asp:BoundColumn>
					<asp:BoundColumn DataField="Description" HeaderText="Description"></asp:BoundColumn>
					<asp:BoundColumn DataField="Rights" HeaderText="Rights"></asp:BoundColumn>
					<asp:BoundColumn DataField="Active" HeaderText="Active"></asp:BoundColumn>
					<asp:TemplateColumn>
						<ItemTemplate>
							<asp:Button id="btnEdit" runat="server" CommandName="Edit" CausesValidation="False"></asp:Button>
							<asp:Button id="btnDelete" runat="server" CommandName="Delete" CausesValidation="False"></asp:Button>
						</ItemTemplate>
					</asp:TemplateColumn>
				</Columns>
			</asp:DataGrid>
			<p><asp:ImageButton id="btnNewAccount" runat="server" ImageUrl="../images/newaccount.gif" AlternateText="New account"></asp:ImageButton>
				<asp:Button id="btnSaveUser" runat="server"></asp:Button></p>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
