<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Management_User_UserList" %>
<!DOCTYPE html>
<html>
<head><title>UserList</title></head>
<body>
<h1>UserList</h1>
<form method="post" action="<%= ResolveUrl("~/Management/User/Action/UserListAction.aspx") %>">
<p><label>action <select name="action"><option>refresh</option><option>getdeleteerrorusers</option><option>show</option><option>delete</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>MAXRow <input type="text" name="MAXRow" /></label></p>
<p><label>username <input type="text" name="username" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
