<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Management_User_UserSetting" %>
<!DOCTYPE html>
<html>
<head><title>UserSetting</title></head>
<body>
<h1>UserSetting</h1>
<form method="post" action="<%= ResolveUrl("~/Management/User/Action/UserSettingAction.aspx") %>">
<p><label>action <select name="action"><option>add</option><option>edit</option><option>submit_add</option><option>submit_edit</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>userdescription <input type="text" name="userdescription" /></label></p>
<p><label>username <input type="text" name="username" /></label></p>
<p><label>userpassword <input type="text" name="userpassword" /></label></p>
<p><label>userpermission <input type="text" name="userpermission" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
