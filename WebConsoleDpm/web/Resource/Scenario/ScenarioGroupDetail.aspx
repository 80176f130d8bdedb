<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Scenario_ScenarioGroupDetail" %>
<!DOCTYPE html>
<html>
<head><title>ScenarioGroupDetail</title></head>
<body>
<h1>ScenarioGroupDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Scenario/Action/ScenarioGroupDetailAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>refresh</option><option>deleteScenarioGroup</option><option>deleteSubScenarioGroup</option><option>getdelerrorgroups</option><option>deleteScenario</option><option>moveScenario</option><option>checkshwSenario</option><option>delayLoad</option><option>submit_moveScenario</option><option>checkScenarioStatus</option><option>getdeleteerrorscenarios</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>scenarioName <input type="text" name="scenarioName" /></label></p>
<p><label>scenarios <input type="text" name="scenarios" /></label></p>
<p><label>selected <input type="text" name="selected" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
