<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_ScenarioExecuteList" %>
<!DOCTYPE html>
<html>
<head><title>ScenarioExecuteList</title></head>
<body>
<h1>ScenarioExecuteList</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/ScenarioExecuteListAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>gettablebystatus</option><option>refresh</option><option>autorefresh</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>from <input type="text" name="from" /></label></p>
<p><label>groupId <input type="text" name="groupId" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>mac <input type="text" name="mac" /></label></p>
<p><label>maxRow <input type="text" name="maxRow" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>status <input type="text" name="status" /></label></p>
<p><label>uuid <input type="text" name="uuid" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
