<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_ManagerSummary" %>
<!DOCTYPE html>
<html>
<head><title>ManagerSummary</title></head>
<body>
<h1>ManagerSummary</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/ManagerSummaryAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>PrepareExportData</option><option>QueryIsExportReady</option><option>ComputerInfoExport</option><option>refresh</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
