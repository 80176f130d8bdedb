<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Management_License_AddLicense" %>
<!DOCTYPE html>
<html>
<head><title>AddLicense</title></head>
<body>
<h1>AddLicense</h1>
<form method="post" action="<%= ResolveUrl("~/Management/License/Action/AddLicenseAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>submit</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>licensekey <input type="text" name="licensekey" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
