<%@ Page language="c#" Codebehind="groups.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Administration.groups" %>
<%@ Register TagPrefix="uc1" TagName="HeaderAdmin" Src="../UI/UserControls/headeradmin.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GenericFooter" Src="../UserControls/GenericFooter.ascx" %>
<%@ Register TagPrefix="obout" Namespace="OboutInc.Postback" Assembly="obout" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>RalveLia - <%= strPageHeader %></title>
		<link href="../styles/styles.css" type="text/css" rel="stylesheet">
		<script type="text/javascript">
			// The tree's changes reach the server at once; Save writes them to the group file.
			function ob_OnAddNode(parentId, id) { pb_post("add_node", parentId + "#" + id); }
			function ob_OnNodeEdit(id, text) { pb_post("edit_node", id + "#" + text); }
			function ob_OnRemoveNode(id) { pb_post("remove_node", id); }
			function ob_OnNodeDrop(source, target) { pb_post("drop_node", source + "#" + target); }
		</script>
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<obout:Postback id="pb" runat="server"></obout:Postback>
			<uc1:HeaderAdmin id="HeaderAdmin1" runat="server"></uc1:HeaderAdmin>
			<asp:LinkButton id="btnLogout" runat="server" CausesValidation="False">Logout</asp:LinkButton>
			<h2><%= strPageHeader %></h2>
			<table>
				<tr>
					<td valign="top">
						<b><%= strTreeHeader %></b>
						<asp:Literal id="TreeView" runat="server"></asp:Literal>
						<input id="btnAdd" type="button" runat="server" onclick="ob_t_add()">
						<input id="btnRemove" type="button" runat="server" onclick="ob_t_remove()">
						<input id="btnSaveGroups" type="button" runat="server" onserverclick="btnSaveGroups_Click">
					</td>
					<td valign="top">
						<p><b><asp:Label id="lblHelpHeader1" runat="server"></asp:Label></b><br><asp:Label id="lblCopy1" runat="server"></asp:Label></p>
						<p><b><asp:Label id="lblHelpHeader2" runat="server"></asp:Label></b><br><asp:Label id="lblCopy2" runat="server"></asp:Label></p>
					</td>
				</tr>
			</table>
			<script type="text/javascript">
				document.getElementById("btnAdd").value = "<%= strBtnAdd %>";
				document.getElementById("btnRemove").value = "<%= strBtnRemove %>";
			</script>
			<uc1:GenericFooter id="GenericFooter1" runat="server"></uc1:GenericFooter>
		</form>
	</body>
</html>
