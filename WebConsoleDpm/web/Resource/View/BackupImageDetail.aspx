<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_BackupImageDetail" %>
<!DOCTYPE html>
<html>
<head><title>BackupImageDetail</title></head>
<body>
<h1>BackupImageDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/BackupImageDetailAction.aspx") %>">
<p><label>action <select name="action"><option>show</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>packageCountCombBox <input type="text" name="packageCountCombBox" /></label></p>
<p><label>packageid <input type="text" name="packageid" /></label></p>
<p><label>packagename <input type="text" name="packagename" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
