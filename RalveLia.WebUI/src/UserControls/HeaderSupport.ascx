<%@ Control Language="c#" AutoEventWireup="false" Codebehind="HeaderSupport.ascx.cs" Inherits="RalveLia.WebUI.UserControls.HeaderSupport" %>
<div class="header">RalveLia <a href="Statistics/users.aspx">Statistics</a> | <a href="Administration/accounts.aspx">Administration</a></div>
