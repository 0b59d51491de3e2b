<%@ Control Language="c#" AutoEventWireup="false" Codebehind="GenericFooter.ascx.cs" Inherits="RalveLia.WebUI.UserControls.GenericFooter" %>
<div class="footer">RalveLia - workstation activity statistics</div>
