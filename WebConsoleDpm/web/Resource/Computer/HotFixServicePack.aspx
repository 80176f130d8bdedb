<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_HotFixServicePack" %>
<!DOCTYPE html>
<html>
<head><title>HotFixServicePack</title></head>
<body>
<h1>HotFixServicePack</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/HotFixServicePackAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>refresh</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
