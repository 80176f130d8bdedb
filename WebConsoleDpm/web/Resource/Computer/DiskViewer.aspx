<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_DiskViewer" %>
<!DOCTYPE html>
<html>
<head><title>DiskViewer</title></head>
<body>
<h1>DiskViewer</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/DiskViewerAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>showorhide</option><option>refresh</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>showHide <input type="text" name="showHide" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
