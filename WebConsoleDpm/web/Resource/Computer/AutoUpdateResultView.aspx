<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_AutoUpdateResultView" %>
<!DOCTYPE html>
<html>
<head><title>AutoUpdateResultView</title></head>
<body>
<h1>AutoUpdateResultView</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/AutoUpdateResultViewAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>delete</option><option>PrepareExportData</option><option>QueryIsExportReady</option><option>export</option><option>refresh</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>maxRow <input type="text" name="maxRow" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
