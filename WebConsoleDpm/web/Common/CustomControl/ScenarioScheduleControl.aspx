<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Common_CustomControl_ScenarioScheduleControl" %>
<!DOCTYPE html>
<html>
<head><title>ScenarioScheduleControl</title></head>
<body>
<h1>ScenarioScheduleControl</h1>
<form method="post" action="<%= ResolveUrl("~/Common/CustomControl/Action/ScenarioScheduleControlAction.aspx") %>">
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
