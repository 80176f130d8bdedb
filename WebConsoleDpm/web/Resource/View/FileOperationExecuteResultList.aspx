<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_FileOperationExecuteResultList" %>
<!DOCTYPE html>
<html>
<head><title>FileOperationExecuteResultList</title></head>
<body>
<h1>FileOperationExecuteResultList</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/FileOperationExecuteResultViewAction.aspx") %>">
<p><label>action <select name="action"><option>refresh</option><option>show</option><option>PrepareExportData</option><option>QueryIsExportReady</option><option>export</option><option>GetComputerDetail</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>macaddress <input type="text" name="macaddress" /></label></p>
<p><label>maxRow <input type="text" name="maxRow" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
