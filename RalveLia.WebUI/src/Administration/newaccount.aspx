<%@ Page language="c#" Codebehind="newaccount.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Administration.newaccount" %>
<%@ Register TagPrefix="uc1" TagName="HeaderAdmin" Src="../UI/UserControls/headeradmin.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GenericFooter" Src="../UserControls/GenericFooter.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>RalveLia - <%= strPageHeader %></title>
		<link href="../styles/styles.css" type="text/css" rel="stylesheet">
		<script type="text/javascript">
			// The users checked in the manager's tree go to hiddenSend, "#"-joined.
			function collectChecked() {
				var ids = [], boxes = document.getElementsByTagName("input");
				for (var i = 0; i < boxes.length; i++)
					if (boxes[i].type == "checkbox" && boxes[i].id.indexOf("chk_") == 0 && boxes[i].checked) ids.push(boxes[i].id);
				document.getElementById("hiddenSend").value = ids.join("#");
			}
		</script>
	</head>
	<body>
		<form id="Form1" method="post" runat="server" onsubmit="collectChecked()">
			<uc1:HeaderAdmin id="HeaderAdmin1" runat="server"></uc1:HeaderAdmin>
			<asp:LinkButton id="btnLogout" runat="server" CausesValidation="False">Logout</asp:LinkButton>
			<h2><%= strPageHeader %></h2>
			<asp:ValidationSummary id="ValidationSummaryCreate" runat="server" EnableClientScript="False"></asp:ValidationSummary>
			<table>
				<tr><td><asp:Label id="lblLogin" runat="server"></asp:Label></td>
					<td><asp:TextBox id="txtLogin" runat="server"></asp:TextBox>
						<asp:RequiredFieldValidator id="RequiredFieldValidatorLogin" runat="server" ControlToValidate="txtLogin" EnableClientScript="False" ErrorMessage="Login">*</asp:RequiredFieldValidator></td></tr>
				<tr><td><asp:Label id="lblName" runat="server"></asp:Label></td><td><asp:TextBox id="txtName" runat="server"></asp:TextBox></td></tr>
				<tr><td><asp:Label id="lblDescription" runat="server"></asp:Label></td><td><asp:TextBox id="txtDescription" runat="server"></asp:TextBox></td></tr>
				<tr><td><asp:Label id="lblPassword" runat="server"></asp:Label></td>
					<td><asp:TextBox id="txtPassword" runat="server" TextMode="Password"></asp:TextBox>
						<asp:RequiredFieldValidator id="RequiredFieldValidatorPassword" runat="server" ControlToValidate="txtPassword" EnableClientScript="False" ErrorMessage="Password">*</asp:RequiredFieldValidator></td></tr>
				<tr><td><asp:Label id="lblPassword2" runat="server"></asp:Label></td>
					<td><asp:TextBox id="txtConfirmPassword" runat="server" TextMode="Password"></asp:TextBox>
						<asp:RequiredFieldValidator id="RequiredFieldValidatorConfirm" runat="server" ControlToValidate="txtConfirmPassword" EnableClientScript="False" ErrorMessage="Confirm password">*</asp:RequiredFieldValidator>
						<asp:CompareValidator id="CompareValidator2" runat="server" ControlToValidate="txtConfirmPassword" ControlToCompare="txtPassword" EnableClientScript="False" ErrorMessage="The passwords differ">*</asp:CompareValidator></td></tr>
				<tr><td><asp:Label id="lblActive" runat="server"></asp:Label></td><td><asp:CheckBox id="chkEnabled" runat="server"></asp:CheckBox></td></tr>
				<tr><td valign="top"><asp:Label id="lblRights" runat="server"></asp:Label></td>
					<td><asp:Panel id="pnlUserRole" runat="server">
							<asp:RadioButtonList id="rblRights" runat="server" AutoPostBack="True">
								<asp:ListItem Value="0">Administrator</asp:ListItem>
								<asp:ListItem Value="2">Manager</asp:ListItem>
								<asp:ListItem Value="1">Employee</asp:ListItem>
							</asp:RadioButtonList>
							<asp:Panel id="pnlEmployee" runat="server">
								<asp:Label id="lblUserRoleEmployee" runat="server"></asp:Label><br>
								<asp:ListBox id="lstUsers" runat="server" Rows="6"></asp:ListBox>
							</asp:Panel>
							<asp:Panel id="pnlManager" runat="server">
								<asp:Label id="lblUserRoleManager" runat="server"></asp:Label>
								<asp:Literal id="TreeView" runat="server"></asp:Literal>
							</asp:Panel>
						</asp:Panel></td></tr>
			</table>
			<input id="hiddenSend" type="hidden" runat="server">
			<p><input id="btnCreateUser" type="submit" runat="server" onserverclick="btnCreateUser_Click">
				<asp:ImageButton id="btnCreate" runat="server" ImageUrl="../images/create.gif" AlternateText="Create" Visible="False"></asp:ImageButton>
				<asp:Button id="btnCancelUser" runat="server" CausesValidation="False"></asp:Button>
				<asp:ImageButton id="btnCancel" runat="server" ImageUrl="../images/cancel.gif" AlternateText="Cancel" CausesValidation="False"></asp:ImageButton></p>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
