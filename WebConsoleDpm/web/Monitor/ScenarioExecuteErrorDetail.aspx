<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Monitor_ScenarioExecuteErrorDetail" %>
<!DOCTYPE html>
<html>
<head><title>ScenarioExecuteErrorDetail</title></head>
<body>
<h1>ScenarioExecuteErrorDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Monitor/Action/ScenarioExecuteErrorDetailAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>refresh</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>macaddress <input type="text" name="macaddress" /></label></p>
<p><label>uuid <input type="text" name="uuid" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
