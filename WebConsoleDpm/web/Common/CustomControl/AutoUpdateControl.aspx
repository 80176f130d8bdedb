<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Common_CustomControl_AutoUpdateControl" %>
<!DOCTYPE html>
<html>
<head><title>AutoUpdateControl</title></head>
<body>
<h1>AutoUpdateControl</h1>
<form method="post" action="<%= ResolveUrl("~/Common/CustomControl/Action/AutoUpdateControlAction.aspx") %>">
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
