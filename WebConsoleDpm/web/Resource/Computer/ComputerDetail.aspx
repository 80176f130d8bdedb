<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_ComputerDetail" %>
<!DOCTYPE html>
<html>
<head><title>ComputerDetail</title></head>
<body>
<h1>ComputerDetail</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/ComputerDetailAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>delete</option><option>poweron</option><option>shutdown</option><option>dispatchsnr</option><option>stopsnr</option><option>removeerror</option><option>removeinterrupt</option><option>movecomputer</option><option>delayLoad</option><option>submit_movecomputer</option><option>EditComputer</option><option>refresh</option><option>checkshwSenario</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>scenarios <input type="text" name="scenarios" /></label></p>
<p><label>selGroupID <input type="text" name="selGroupID" /></label></p>
<p><label>snrAuStatus <input type="text" name="snrAuStatus" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
