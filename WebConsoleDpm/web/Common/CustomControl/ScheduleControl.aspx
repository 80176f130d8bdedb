<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Common_CustomControl_ScheduleControl" %>
<!DOCTYPE html>
<html>
<head><title>ScheduleControl</title></head>
<body>
<h1>ScheduleControl</h1>
<form method="post" action="<%= ResolveUrl("~/Common/CustomControl/Action/ScheduleControlAction.aspx") %>">
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
