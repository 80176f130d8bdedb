<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Scenario_ScenarioDetail" %>
<!DOCTYPE html>
<html>
<head><title>ScenarioDetail</title></head>
<body>
<h1>ScenarioDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Scenario/Action/ScenarioDetailAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>refresh</option><option>deletescenario</option><option>checkScenarioStatus</option><option>showscenariogroup</option><option>delayLoad</option><option>movescenario</option><option>checkshwSenario</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>scenarios <input type="text" name="scenarios" /></label></p>
<p><label>selGroupID <input type="text" name="selGroupID" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
