<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_PackageImageDetail" %>
<!DOCTYPE html>
<html>
<head><title>PackageImageDetail</title></head>
<body>
<h1>PackageImageDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/PackageImageDetailAction.aspx") %>">
<p><label>action <select name="action"><option>show</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>packageid <input type="text" name="packageid" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
