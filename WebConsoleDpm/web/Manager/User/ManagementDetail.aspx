<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Manager_User_ManagementDetail" %>
<!DOCTYPE html>
<html>
<head><title>ManagementDetail</title></head>
<body>
<h1>ManagementDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Management/User/Action/ManagementDetailAction.aspx") %>">
<p><label>id <input type="text" name="id" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
