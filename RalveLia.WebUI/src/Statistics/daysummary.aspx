<%@ Page language="c#" Codebehind="daysummary.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Statistics.daysummary" %>
<%@ Register TagPrefix="uc1" TagName="HeaderStatistics" Src="../UI/UserControls/HeaderStatistics.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GenericFooter" Src="../UserControls/GenericFooter.ascx" %>
<%@ Register TagPrefix="uc1" TagName="userslist" Src="userslist.ascx" %>
<%@ Register TagPrefix="obout" Namespace="OboutInc.Postback" Assembly="obout" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>RalveLia - <%= strPageHeader %></title>
		<link href="../styles/styles.css" type="text/css" rel="stylesheet">
		<script type="text/javascript" src="../scripts/statistics.js"></script>
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<obout:Postback id="pb" runat="server"></obout:Postback>
			<uc1:HeaderStatistics id="HeaderStatistics1" runat="server"></uc1:HeaderStatistics>
			<asp:LinkButton id="btnLogout" runat="server">Logout</asp:LinkButton>
			<h2><%= strPageHeader %></h2>
			<table>
				<tr>
					<td valign="top"><uc1:userslist id="userslist1" runat="server" Width="200px" Height="400px"></uc1:userslist></td>
					<td valign="top">
						<asp:Label id="lblTimePeriod" runat="server"></asp:Label>
						<asp:DropDownList id="ddlTime" runat="server" AutoPostBack="True"></asp:DropDownList>
						<asp:Panel id="pnlCustomDate" runat="server">
							<asp:Label id="lblFrom" runat="server"></asp:Label>
							<asp:TextBox id="txtDateFrom" runat="server" ReadOnly="True"></asp:TextBox>
							<a href="javascript:pickDate(1, 'txtDateFrom')"><img src="../images/calendar.gif" alt="..." border="0"></a>
							<asp:Label id="lblTo" runat="server"></asp:Label>
							<asp:TextBox id="txtDateTo" runat="server" ReadOnly="True"></asp:TextBox>
							<a href="javascript:pickDate(2, 'txtDateTo')"><img src="../images/calendar.gif" alt="..." border="0"></a>
						</asp:Panel>
						<asp:Label id="lblInclude" runat="server"></asp:Label>
						<asp:CheckBox id="chkSat" runat="server" AutoPostBack="True"></asp:CheckBox>
						<asp:CheckBox id="chkSun" runat="server" AutoPostBack="True"></asp:CheckBox>
						<asp:DataGrid id="dtgApp" runat="server" AutoGenerateColumns="False" CssClass="grid">
							<Columns>
								<asp:TemplateColumn><ItemTemplate>&nbsp;</ItemTemplate></asp:TemplateColumn>
								<asp:HyperLinkColumn DataTextField="Name"></asp:HyperLinkColumn>
								<asp:BoundColumn DataField="Percentage"></asp:BoundColumn>
								<asp:BoundColumn DataField="Hours"></asp:BoundColumn>
							</Columns>
						</asp:DataGrid>
					</td>
				</tr>
			</table>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
