<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Manager_PackageWebServerSetting" %>
<!DOCTYPE html>
<html>
<head><title>PackageWebServerSetting</title></head>
<body>
<h1>PackageWebServerSetting</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Manager/Action/PackageWebServerSettingAction.aspx") %>">
<p><label>action <select name="action"><option>add</option><option>submit_add</option><option>submit_edit</option><option>edit</option></select></label></p>
<p><label>autodownloadobject-checkBox <input type="text" name="autodownloadobject-checkBox" /></label></p>
<p><label>enableAutorizeCheck <input type="text" name="enableAutorizeCheck" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>Password <input type="text" name="Password" /></label></p>
<p><label>Port <input type="text" name="Port" /></label></p>
<p><label>proxyUse-checkBox <input type="text" name="proxyUse-checkBox" /></label></p>
<p><label>ServerID <input type="text" name="ServerID" /></label></p>
<p><label>ServerName <input type="text" name="ServerName" /></label></p>
<p><label>ServerURL <input type="text" name="ServerURL" /></label></p>
<p><label>UserAuthorize-checkBox <input type="text" name="UserAuthorize-checkBox" /></label></p>
<p><label>UserName <input type="text" name="UserName" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
