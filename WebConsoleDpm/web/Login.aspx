<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Login" %>
<!DOCTYPE html>
<html>
<head>
<title>Login</title>
<script type="text/javascript">
var pageResources = <%= Init_PageResources() %>;
var controlResources = <%= Init_ControlResources() %>;
var Validators = {};
<%= CreateCommonValidators() %>
</script>
<%= TryLoadScriptFile(GetAppSettingString("Extend.Script.Lib")) %>
</head>
<body>
<h1>Login</h1>
<form method="post" action="<%= ResolveUrl("~/Common/MainPage/Action/LoginAction.aspx") %>">
<p><label>action <select name="action"><option>login</option><option>loginagain</option></select></label></p>
<p><label>username <input type="text" name="username" /></label></p>
<p><label>password <input type="password" name="password" /></label></p>
<p><input type="submit" value="Log in" /></p>
</form>
<form method="post" action="<%= ResolveUrl("~/Common/MainPage/Action/LoginAction.aspx") %>">
<p><label>action <select name="action"><option>inittimezone</option><option>logout</option><option>timeout</option><option>delete</option></select></label></p>
<p><label>offsetvalue <input type="text" name="offsetvalue" value="0" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
