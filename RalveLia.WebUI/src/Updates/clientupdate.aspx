<%@ Page language="c#" Codebehind="clientupdate.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI.Updates.clientupdate" EnableSessionState="False" %>
