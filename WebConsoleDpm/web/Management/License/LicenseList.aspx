<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Management_License_LicenseList" %>
<!DOCTYPE html>
<html>
<head><title>LicenseList</title></head>
<body>
<h1>LicenseList</h1>
<form method="post" action="<%= ResolveUrl("~/Management/License/Action/LicenseListAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>refresh</option><option>delete</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>MAXRow <input type="text" name="MAXRow" /></label></p>
<p><label>selected <input type="text" name="selected" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
