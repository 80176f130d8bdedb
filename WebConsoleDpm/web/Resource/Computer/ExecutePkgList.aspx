<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_ExecutePkgList" %>
<!DOCTYPE html>
<html>
<head><title>ExecutePkgList</title></head>
<body>
<h1>ExecutePkgList</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/ExecutePkgListAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>refresh</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
