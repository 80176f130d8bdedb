<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_ClearScenarioStatus" %>
<!DOCTYPE html>
<html>
<head><title>ClearScenarioStatus</title></head>
<body>
<h1>ClearScenarioStatus</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/ClearScenarioStatusAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>submit</option></select></label></p>
<p><label>cancelcheck <input type="text" name="cancelcheck" /></label></p>
<p><label>executeerrorcheck <input type="text" name="executeerrorcheck" /></label></p>
<p><label>finishcheck <input type="text" name="finishcheck" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>powererrorcheck <input type="text" name="powererrorcheck" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
