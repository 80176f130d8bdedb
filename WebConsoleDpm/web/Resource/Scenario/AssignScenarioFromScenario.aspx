<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Scenario_AssignScenarioFromScenario" %>
<!DOCTYPE html>
<html>
<head><title>AssignScenarioFromScenario</title></head>
<body>
<h1>AssignScenarioFromScenario</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Scenario/Action/AssignScenarioFromScenarioAction.aspx") %>">
<p><label>action <select name="action"><option>assign</option><option>submit_assign</option><option>delayLoad</option><option>getmachines</option></select></label></p>
<p><label>from <input type="text" name="from" /></label></p>
<p><label>group <input type="text" name="group" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>machines <input type="text" name="machines" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>scenario <input type="text" name="scenario" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
