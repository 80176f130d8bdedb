<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Management_User_ChangePassword" %>
<!DOCTYPE html>
<html>
<head><title>ChangePassword</title></head>
<body>
<h1>ChangePassword</h1>
<form method="post" action="<%= ResolveUrl("~/Management/User/Action/ChangePasswordAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>submit</option><option>changeNoticeState</option></select></label></p>
<p><label>changepasswordcheckbox <input type="text" name="changepasswordcheckbox" /></label></p>
<p><label>displaycounts <input type="text" name="displaycounts" /></label></p>
<p><label>newpassword <input type="text" name="newpassword" /></label></p>
<p><label>oldpassword <input type="text" name="oldpassword" /></label></p>
<p><label>shownoticecheckbox <input type="text" name="shownoticecheckbox" /></label></p>
<p><label>state <input type="text" name="state" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
