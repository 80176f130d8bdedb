<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Group_BatchSetExecutionItems" %>
<!DOCTYPE html>
<html>
<head><title>BatchSetExecutionItems</title></head>
<body>
<h1>BatchSetExecutionItems</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Group/Action/BatchSetExecutionItemsAction.aspx") %>">
<p><label>action <select name="action"><option>dispatchsnr</option><option>poweron</option><option>shutdown</option><option>executesnr</option><option>stopsnr</option><option>autoupdatenotify</option><option>submit_dispatchsnr</option><option>submit_poweron</option><option>submit_shutdown</option><option>submit_executesnr</option><option>submit_stopsnr</option><option>submit_autoupdatenotify</option></select></label></p>
<p><label>groupName <input type="text" name="groupName" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>Reflect <input type="text" name="Reflect" /></label></p>
<p><label>submit <input type="text" name="submit" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
