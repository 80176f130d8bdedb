<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_ComputerInfoImport" %>
<!DOCTYPE html>
<html>
<head><title>ComputerInfoImport</title></head>
<body>
<h1>ComputerInfoImport</h1>
<form method="post" enctype="multipart/form-data" action="<%= ResolveUrl("~/Resource/View/Action/ComputerInfoImportAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>checkimportcondition</option><option>ExecuteImport</option><option>QueryIsImportReady</option><option>getresult</option></select></label></p>
<p><label>fileEncoding <input type="text" name="fileEncoding" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>importfile <input type="file" name="importfile" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
