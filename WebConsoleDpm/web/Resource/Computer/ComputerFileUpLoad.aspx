<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_ComputerFileUpLoad" %>
<!DOCTYPE html>
<html>
<head><title>ComputerFileUpLoad</title></head>
<body>
<h1>ComputerFileUpLoad</h1>
<form method="post" enctype="multipart/form-data" action="<%= ResolveUrl("~/Resource/Computer/Action/ComputerFileUpLoadAction.aspx") %>">
<p><label>action <select name="action"><option>init</option><option>fileupload</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>samenamefilecheckbox <input type="text" name="samenamefilecheckbox" /></label></p>
<p><label>uploadfile <input type="file" name="uploadfile" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
