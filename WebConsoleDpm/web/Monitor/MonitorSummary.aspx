<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Monitor_MonitorSummary" %>
<!DOCTYPE html>
<html>
<head><title>MonitorSummary</title></head>
<body>
<h1>MonitorSummary</h1>
<form method="post" action="<%= ResolveUrl("~/Monitor/Action/MonitorSummaryAction.aspx") %>">
<p><label>action <select name="action"><option>show</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
