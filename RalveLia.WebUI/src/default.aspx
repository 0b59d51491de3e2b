<%@ Page language="c#" Codebehind="Default.aspx.cs" AutoEventWireup="false" Inherits="RalveLia.WebUI._default" %>
