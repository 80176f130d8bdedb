<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_PackageExecuteResultDetail" %>
<!DOCTYPE html>
<html>
<head><title>PackageExecuteResultDetail</title></head>
<body>
<h1>PackageExecuteResultDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/PackageExecuteResultDetailAction.aspx") %>">
<p><label>id <input type="text" name="id" /></label></p>
<p><label>PackageIndex <input type="text" name="PackageIndex" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
