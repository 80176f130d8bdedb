<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_BackupRestoreExeList" %>
<!DOCTYPE html>
<html>
<head><title>BackupRestoreExeList</title></head>
<body>
<h1>BackupRestoreExeList</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/BackupRestoreExeListAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>StartScenario</option><option>StopScenario</option><option>autorefresh</option><option>refresh</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>from <input type="text" name="from" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>macaddress <input type="text" name="macaddress" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>scenarioName <input type="text" name="scenarioName" /></label></p>
<p><label>uuid <input type="text" name="uuid" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
