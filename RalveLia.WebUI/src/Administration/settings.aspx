<%@ Page language="c#" Codebehind="settings.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Administration.settings" %>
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
			<table>
				<tr>
					<td><asp:Label id="lblLanguage" runat="server"></asp:Label></td>
					<td><asp:DropDownList id="ddlLanguage" runat="server">
						<asp:ListItem Value="ENGLISH">English</asp:ListItem>
						<asp:ListItem Value="ROMANIAN">Romanian</asp:ListItem>
					</asp:DropDownList></td>
				</tr>
				<tr>
					<td><asp:Label id="lblWorkHour" runat="server"></asp:Label></td>
					<td><asp:Label id="lblFromHour" runat="server"></asp:Label>
						<asp:DropDownList id="ddlWorkStart" runat="server">
							<asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem>
							<asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem>
							<asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem>
							<asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem>
							<asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem>
							<asp:ListItem>20</asp:ListItem><asp:ListItem>21</asp:ListItem><asp:ListItem>22</asp:ListItem><asp:ListItem>23</asp:ListItem>
						</asp:DropDownList>
						<asp:Label id="lblToHour" runat="server"></asp:Label>
						<asp:DropDownList id="ddlWorkEnd" runat="server">
							<asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem>
							<asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem>
							<asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem>
							<asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem>
							<asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem>
							<asp:ListItem>20</asp:ListItem><asp:ListItem>21</asp:ListItem><asp:ListItem>22</asp:ListItem><asp:ListItem>23</asp:ListItem>
						</asp:DropDownList></td>
				</tr>
			</table>
			<asp:Button id="btnApply" runat="server"></asp:Button>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
