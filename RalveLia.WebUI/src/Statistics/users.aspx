<%@ Page language="c#" Codebehind="users.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Statistics.users" %>
<%@ Register TagPrefix="uc1" TagName="HeaderStatistics" Src="../UI/UserControls/HeaderStatistics.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GenericFooter" Src="../UserControls/GenericFooter.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>RalveLia - <%= strPageHeader %></title>
		<link href="../styles/styles.css" type="text/css" rel="stylesheet">
		<script type="text/javascript" src="../scripts/statistics.js"></script>
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc1:HeaderStatistics id="HeaderStatistics1" runat="server"></uc1:HeaderStatistics>
			<asp:LinkButton id="btnLogout" runat="server">Logout</asp:LinkButton>
			<h2><%= strPageHeader %></h2>
			<table>
				<tr>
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
						<asp:ImageButton id="btnPrint" runat="server" ImageUrl="../images/print.gif" AlternateText="Print"></asp:ImageButton>
						<asp:Button id="btnPrintVer" runat="server"></asp:Button>
						<asp:DataGrid id="dtgApp" runat="server" AutoGenerateColumns="False" CssClass="grid" AllowSorting="True">
							<Columns>
								<asp:ButtonColumn DataTextField="User" SortExpression="User" CommandName="Select" ButtonType="LinkButton"></asp:ButtonColumn>
								<asp:BoundColumn DataField="On" SortExpression="On"></asp:BoundColumn>
								<asp:BoundColumn DataField="Active" SortExpression="Active"></asp:BoundColumn>
								<asp:BoundColumn DataField="ActiveAv" SortExpression="ActiveAv"></asp:BoundColumn>
								<asp:BoundColumn DataField="Overtime" SortExpression="Overtime"></asp:BoundColumn>
								<asp:BoundColumn DataField="OvertimeAv" SortExpression="OvertimeAv"></asp:BoundColumn>
								<asp:BoundColumn DataField="Idle" SortExpression="Idle"></asp:BoundColumn>
								<asp:BoundColumn DataField="IdleAv" SortExpression="IdleAv"></asp:BoundColumn>
								<asp:BoundColumn DataField="Online" SortExpression="Online"></asp:BoundColumn>
								<asp:BoundColumn DataField="OnlineAv" SortExpression="OnlineAv"></asp:BoundColumn>
								<asp:BoundColumn DataField="Activity" SortExpression="Activity"></asp:BoundColumn>
							</Columns>
						</asp:DataGrid>
					</td>
				</tr>
			</table>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
