<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_ComputerGroup" %>
<!DOCTYPE html>
<html>
<head><title>ComputerGroup</title></head>
<body>
<h1>ComputerGroup</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/ComputerGroupAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>delete</option><option>editmachine</option><option>deletedirectgroup</option><option>poweron</option><option>shutdown</option><option>dispatchsnr</option><option>stopsnr</option><option>removeerror</option><option>executesnr</option><option>removeinterrupt</option><option>deletecomputer</option><option>refresh</option><option>movecomputer</option><option>delayLoad</option><option>submit_movecomputer</option><option>applysnr</option><option>getdeleteerrormachines</option><option>getdelerrorgroups</option><option>checkshwSenario</option><option>autoupdatenotify</option><option>PrepareExportData</option><option>QueryIsExportReady</option><option>export</option></select></label></p>
<p><label>computers <input type="text" name="computers" /></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>parentGroup <input type="text" name="parentGroup" /></label></p>
<p><label>scenarios <input type="text" name="scenarios" /></label></p>
<p><label>selected <input type="text" name="selected" /></label></p>
<p><label>selGroupID <input type="text" name="selGroupID" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
