<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Scenario_ScenarioGroupList" %>
<!DOCTYPE html>
<html>
<head><title>ScenarioGroupList</title></head>
<body>
<h1>ScenarioGroupList</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Scenario/Action/ScenarioGroupListAction.aspx") %>">
<p><label>action <select name="action"><option>getdelerrorgroups</option><option>refresh</option><option>show</option><option>deleteScenarioGroup</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>selected <input type="text" name="selected" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
