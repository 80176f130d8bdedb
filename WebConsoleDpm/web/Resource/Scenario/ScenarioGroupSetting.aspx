<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Scenario_ScenarioGroupSetting" %>
<!DOCTYPE html>
<html>
<head><title>ScenarioGroupSetting</title></head>
<body>
<h1>ScenarioGroupSetting</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Scenario/Action/ScenarioGroupSettingAction.aspx") %>">
<p><label>action <select name="action"><option>addDirectScenarioGroup</option><option>addScenarioGroup</option><option>editScenarioGroup</option><option>submit_editScenarioGroup</option><option>submit_addScenarioGroup</option><option>submit_addDirectScenarioGroup</option></select></label></p>
<p><label>from <input type="text" name="from" /></label></p>
<p><label>groupName <input type="text" name="groupName" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>parentGroup <input type="text" name="parentGroup" /></label></p>
<p><label>parentName <input type="text" name="parentName" /></label></p>
<p><label>submit <input type="text" name="submit" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
