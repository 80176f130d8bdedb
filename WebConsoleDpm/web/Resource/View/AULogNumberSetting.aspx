<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_AULogNumberSetting" %>
<!DOCTYPE html>
<html>
<head><title>AULogNumberSetting</title></head>
<body>
<h1>AULogNumberSetting</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/AULogNumberSettingAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>submit</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>MaxNumber <input type="text" name="MaxNumber" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
