<%@ Page language="c#" Codebehind="users.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Statistics.Print.users" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>RalveLia - Print</title>
		<link href="../../styles/styles.css" type="text/css" rel="stylesheet">
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<p><asp:Image id="Image1" runat="server" ImageUrl="../../images/logo.gif"></asp:Image>
				<asp:HyperLink id="PrintButton" runat="server" NavigateUrl="javascript:window.print()">Print</asp:HyperLink></p>
			<h2><asp:Label id="LabelChartType" runat="server"></asp:Label></h2>
			<p><asp:Label id="lblDate" runat="server"></asp:Label></p>
			<p><asp:Label id="lblTimePeriod" runat="server"></asp:Label></p>
			<asp:DataGrid id="DataGridPrint" runat="server" AutoGenerateColumns="False" CssClass="grid" AllowSorting="True">
				<Columns>
					<asp:BoundColumn DataField="User" SortExpression="User"></asp:BoundColumn>
					<asp:BoundColumn DataField="On" SortExpression="On"></asp:BoundColumn>
					<asp:BoundColumn DataField="Active" SortExpression="Active"></asp:BoundColumn>
					<asp:BoundColumn DataField="Overtime" SortExpression="Overtime"></asp:BoundColumn>
					<asp:BoundColumn DataField="Idle" SortExpression="Idle"></asp:BoundColumn>
					<asp:BoundColumn DataField="Online" SortExpression="Online"></asp:BoundColumn>
					<asp:BoundColumn DataField="Activity" SortExpression="Activity"></asp:BoundColumn>
				</Columns>
			</asp:DataGrid>
		</form>
	</body>
</html>
