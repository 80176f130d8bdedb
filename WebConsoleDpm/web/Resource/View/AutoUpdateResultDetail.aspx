<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_AutoUpdateResultDetail" %>
<!DOCTYPE html>
<html>
<head><title>AutoUpdateResultDetail</title></head>
<body>
<h1>AutoUpdateResultDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/AutoUpdateResultDetailAction.aspx") %>">
<p><label>Detail <input type="text" name="Detail" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
