<%@ Control Language="c#" AutoEventWireup="false" Codebehind="userslist.ascx.cs" Inherits="RalveLia.WebUI.Statistics.userslist" %>
<b><%= strHeader %></b>
<asp:Literal id="TreeView" runat="server"></asp:Literal>
