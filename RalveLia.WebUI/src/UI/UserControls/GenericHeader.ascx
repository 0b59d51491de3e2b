<%@ Control Language="c#" AutoEventWireup="false" Codebehind="GenericHeader.ascx.cs" Inherits="RalveLia.WebUI.UI.UserControls.GenericHeader" %>
<div class="header">RalveLia</div>
