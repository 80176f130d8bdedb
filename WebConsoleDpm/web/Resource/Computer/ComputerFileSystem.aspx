<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_ComputerFileSystem" %>
<!DOCTYPE html>
<html>
<head><title>ComputerFileSystem</title></head>
<body>
<h1>ComputerFileSystem</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/ComputerFileSystemAction.aspx") %>">
<p><label>action <select name="action"><option>init</option><option>show</option><option>refresh</option><option>deletefile</option><option>refreshafterdelete</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>filter <input type="text" name="filter" /></label></p>
<p><label>from <input type="text" name="from" /></label></p>
<p><label>oldpath <input type="text" name="oldpath" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>path <input type="text" name="path" /></label></p>
<p><label>selected <input type="text" name="selected" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
