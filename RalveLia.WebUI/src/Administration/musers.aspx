<%@ Page language="c#" Codebehind="musers.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Administration.musers" %>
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
			<asp:DataGrid id="dtgMonitoredUsers" runat="server" AutoGenerateColumns="False" CssClass="grid">
				<Columns>
					<asp:BoundColumn DataField="UserName"></asp:BoundColumn>
					<asp:BoundColumn DataField="Machine"></asp:BoundColumn>
					<asp:BoundColumn DataField="IPAddress"></asp:BoundColumn>
					<asp:BoundColumn DataField="Connectivity"></asp:BoundColumn>
					<asp:BoundColumn DataField="Precision"></asp:BoundColumn>
					<asp:BoundColumn DataField="LastRecord"></asp:BoundColumn>
					<asp:BoundColumn DataField="Status"></asp:BoundColumn>
					<asp:BoundColumn DataField="ClientVersion"></asp:BoundColumn>
					<asp:TemplateColumn>
						<ItemTemplate>
							<asp:Button id="btnEmptyLog" runat="server" CommandName="Delete"></asp:Button>
							<asp:Button id="btnDeleteUser" runat="server" CommandName="DeleteUser"></asp:Button>
						</ItemTemplate>
					</asp:TemplateColumn>
				</Columns>
			</asp:DataGrid>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
