<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_ScenarioExecuteResultList" %>
<!DOCTYPE html>
<html>
<head><title>ScenarioExecuteResultList</title></head>
<body>
<h1>ScenarioExecuteResultList</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/ScenarioExecuteResultListAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>deleteLog</option><option>PrepareExportData</option><option>QueryIsExportReady</option><option>export</option><option>GetComputerDetail</option><option>refresh</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>macaddress <input type="text" name="macaddress" /></label></p>
<p><label>maxRow <input type="text" name="maxRow" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
