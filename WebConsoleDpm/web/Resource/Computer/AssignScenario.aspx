<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_AssignScenario" %>
<!DOCTYPE html>
<html>
<head><title>AssignScenario</title></head>
<body>
<h1>AssignScenario</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/AssignScenarioAction.aspx") %>">
<p><label>action <select name="action"><option>assign</option><option>submit_assign</option><option>executesnr</option><option>initSnrTree</option><option>delayLoad</option></select></label></p>
<p><label>executeSnr <input type="text" name="executeSnr" /></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>from <input type="text" name="from" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>scenario <input type="text" name="scenario" /></label></p>
<p><label>ScenarioName <input type="text" name="ScenarioName" /></label></p>
<p><label>Schedule_Monthly_Type <input type="text" name="Schedule_Monthly_Type" /></label></p>
<p><label>scheduleTime <input type="text" name="scheduleTime" /></label></p>
<p><label>ScheduleType <input type="text" name="ScheduleType" /></label></p>
<p><label>SetScenarioScheduleAllowed <input type="text" name="SetScenarioScheduleAllowed" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
