<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Group_GroupList" %>
<!DOCTYPE html>
<html>
<head><title>GroupList</title></head>
<body>
<h1>GroupList</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Group/Action/GroupListAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>deletegroup</option><option>getdelerrorgroups</option><option>refresh</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>selected <input type="text" name="selected" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
