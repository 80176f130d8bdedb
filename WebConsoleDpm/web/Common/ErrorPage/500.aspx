<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Common_ErrorPage_500" %>
<!DOCTYPE html>
<html>
<head><title>500</title></head>
<body>
<h1>Error</h1>
<div id="errorpagemessage" runat="server"></div>
<input type="hidden" id="nodepathhide" runat="server" />
<p><a href="<%= ResolveUrl("~/Common/ErrorPage/500.aspx") %>?action=exportErrorDetail">Export error detail</a></p>
</body>
</html>
