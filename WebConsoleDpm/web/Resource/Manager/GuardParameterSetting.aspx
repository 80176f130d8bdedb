<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Manager_GuardParameterSetting" %>
<!DOCTYPE html>
<html>
<head><title>GuardParameterSetting</title></head>
<body>
<h1>GuardParameterSetting</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Manager/Action/GuardParameterSettingAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>submit</option></select></label></p>
<p><label>AddComputer <input type="text" name="AddComputer" /></label></p>
<p><label>AddGroup <input type="text" name="AddGroup" /></label></p>
<p><label>ApplyScenario <input type="text" name="ApplyScenario" /></label></p>
<p><label>AuOptionSetting <input type="text" name="AuOptionSetting" /></label></p>
<p><label>AuTimeSetting <input type="text" name="AuTimeSetting" /></label></p>
<p><label>CreateScenario <input type="text" name="CreateScenario" /></label></p>
<p><label>DeleteComputer <input type="text" name="DeleteComputer" /></label></p>
<p><label>DeleteGroup <input type="text" name="DeleteGroup" /></label></p>
<p><label>DeleteScenario <input type="text" name="DeleteScenario" /></label></p>
<p><label>ExecuteScenario <input type="text" name="ExecuteScenario" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>PackageDownloadSetting <input type="text" name="PackageDownloadSetting" /></label></p>
<p><label>PowerOnShutdown <input type="text" name="PowerOnShutdown" /></label></p>
<p><label>ReleaseScenario <input type="text" name="ReleaseScenario" /></label></p>
<p><label>StopScenario <input type="text" name="StopScenario" /></label></p>
<p><label>UpdateScenario <input type="text" name="UpdateScenario" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
