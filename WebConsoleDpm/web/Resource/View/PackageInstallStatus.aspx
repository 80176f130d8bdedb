<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_PackageInstallStatus" %>
<!DOCTYPE html>
<html>
<head><title>PackageInstallStatus</title></head>
<body>
<h1>PackageInstallStatus</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/PackageInstallStatusAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>refresh</option><option>PrepareExportData</option><option>QueryIsExportReady</option><option>export</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>packageid <input type="text" name="packageid" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
