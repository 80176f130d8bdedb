<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Management_ManagerServer_ManagerServerDetail" %>
<!DOCTYPE html>
<html>
<head><title>ManagerServerDetail</title></head>
<body>
<h1>ManagerServerDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Management/ManagerServer/Action/ManagerServerDetailAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>refresh</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
