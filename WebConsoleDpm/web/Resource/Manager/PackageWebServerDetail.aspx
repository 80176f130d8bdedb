<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Manager_PackageWebServerDetail" %>
<!DOCTYPE html>
<html>
<head><title>PackageWebServerDetail</title></head>
<body>
<h1>PackageWebServerDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Manager/Action/PackageWebServerDetailAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>delete</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>ServerName <input type="text" name="ServerName" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
