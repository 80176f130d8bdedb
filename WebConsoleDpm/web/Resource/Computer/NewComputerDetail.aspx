<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_NewComputerDetail" %>
<!DOCTYPE html>
<html>
<head><title>NewComputerDetail</title></head>
<body>
<h1>NewComputerDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/NewComputerDetailAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>delete</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
