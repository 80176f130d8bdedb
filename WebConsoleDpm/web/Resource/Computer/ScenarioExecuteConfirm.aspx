<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_ScenarioExecuteConfirm" %>
<!DOCTYPE html>
<html>
<head><title>ScenarioExecuteConfirm</title></head>
<body>
<h1>ScenarioExecuteConfirm</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/ScenarioExecuteConfirmAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>submit</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>from <input type="text" name="from" /></label></p>
<p><label>groupName <input type="text" name="groupName" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>networkReflect <input type="text" name="networkReflect" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>parentPage <input type="text" name="parentPage" /></label></p>
<p><label>scenarioName <input type="text" name="scenarioName" /></label></p>
<p><label>selectScenario <input type="text" name="selectScenario" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
