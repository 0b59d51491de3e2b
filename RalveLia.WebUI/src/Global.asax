<%@ Application Codebehind="Global.asax.cs" Inherits="RalveLia.WebUI.Global" %>
