<%@ Page language="c#" Codebehind="../UI/Statistics/overview.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.UI.Statistics.overview" %>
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
							<asp:ImageButton id="btnFrom" runat="server" ImageUrl="../images/calendar.gif" OnClientClick="pickDate(1, 'txtDateFrom'); return false;"></asp:ImageButton>
							<asp:Label id="lblTo" runat="server"></asp:Label>
							<asp:TextBox id="txtDateTo" runat="server" ReadOnly="True"></asp:TextBox>
							<asp:ImageButton id="btnTo" runat="server" ImageUrl="../images/calendar.gif" OnClientClick="pickDate(2, 'txtDateTo'); return false;"></asp:ImageButton>
						</asp:Panel>
						<asp:Label id="lblInclude" runat="server"></asp:Label>
						<asp:CheckBox id="chkSat" runat="server" AutoPostBack="True"></asp:CheckBox>
						<asp:CheckBox id="chkSun" runat="server" AutoPostBack="True"></asp:CheckBox>
						<asp:Panel id="Panel1" runat="server">
							<asp:Label id="lblDailyAvg" runat="server"></asp:Label>:
							<asp:Label id="lblActive" runat="server"></asp:Label> <asp:Label id="lblAvActive" runat="server"></asp:Label>
							<asp:Label id="lblIdle" runat="server"></asp:Label> <asp:Label id="lblAvIdle" runat="server"></asp:Label>
							<asp:Label id="lblOnline" runat="server"></asp:Label> <asp:Label id="lblAvOnline" runat="server"></asp:Label>
						</asp:Panel>
						<input id="imgMap" type="image" runat="server" src="../images/map.gif" onclick="return false;">
						<input id="Image1" type="image" runat="server" src="../images/chart.gif" onclick="return false;">
						<asp:Label id="Label1" runat="server"></asp:Label>
						<object classid="clsid:D27CDB6E-AE6D-11cf-96B8-444553540000" width="420" height="260">
							<param name="movie" value="../charts/FC2MSColumn.swf"><param name="FlashVars" value="&amp;dataXML=<%= strXmlSW %>">
							<embed src="../charts/FC2MSColumn.swf" FlashVars="&amp;dataXML=<%= strXmlSW %>" width="420" height="260" type="application/x-shockwave-flash"></embed>
						</object>
						<asp:Label id="Label2" runat="server"></asp:Label>
						<object classid="clsid:D27CDB6E-AE6D-11cf-96B8-444553540000" width="420" height="260">
							<param name="movie" value="../charts/FC2MSColumn.swf"><param name="FlashVars" value="&amp;dataXML=<%= strXmlSTD %>">
							<embed src="../charts/FC2MSColumn.swf" FlashVars="&amp;dataXML=<%= strXmlSTD %>" width="420" height="260" type="application/x-shockwave-flash"></embed>
						</object>
						<asp:Label id="lblUsageChart" runat="server"></asp:Label>
						<object classid="clsid:D27CDB6E-AE6D-11cf-96B8-444553540000" width="420" height="260">
							<param name="movie" value="../charts/FC2Pie3D.swf"><param name="FlashVars" value="&amp;dataXML=<%= strXmlPie %>">
							<embed src="../charts/FC2Pie3D.swf" FlashVars="&amp;dataXML=<%= strXmlPie %>" width="420" height="260" type="application/x-shockwave-flash"></embed>
						</object>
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
