<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Group_GroupSetting" %>
<!DOCTYPE html>
<html>
<head><title>GroupSetting</title></head>
<body>
<h1>GroupSetting</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Group/Action/GroupSettingAction.aspx") %>">
<p><label>action <select name="action"><option>submit_addgroup</option><option>submit_adddirectgroup</option><option>submit_editgroup</option><option>editgroup</option><option>addgroup</option><option>adddirectgroup</option></select></label></p>
<p><label>auApplayTimingCombBox <input type="text" name="auApplayTimingCombBox" /></label></p>
<p><label>auHoursCombBox <input type="text" name="auHoursCombBox" /></label></p>
<p><label>auHoursCombBoxFrom <input type="text" name="auHoursCombBoxFrom" /></label></p>
<p><label>auHoursCombBoxTo <input type="text" name="auHoursCombBoxTo" /></label></p>
<p><label>AUReflect <input type="text" name="AUReflect" /></label></p>
<p><label>AULogOffWait <input type="text" name="AULogOffWait" /></label></p>
<p><label>AUlogOnNoExecute <input type="text" name="AUlogOnNoExecute" /></label></p>
<p><label>auRetryCountCombBox <input type="text" name="auRetryCountCombBox" /></label></p>
<p><label>auRetryIntervalCombBox <input type="text" name="auRetryIntervalCombBox" /></label></p>
<p><label>autoUpdateCombBox <input type="text" name="autoUpdateCombBox" /></label></p>
<p><label>autoUpdateReflectAllowed <input type="text" name="autoUpdateReflectAllowed" /></label></p>
<p><label>autoUpdateTimeCombBox <input type="text" name="autoUpdateTimeCombBox" /></label></p>
<p><label>defaultgateway <input type="text" name="defaultgateway" /></label></p>
<p><label>ExecuteTimeCheckbox <input type="text" name="ExecuteTimeCheckbox" /></label></p>
<p><label>GroupDetailEdit <input type="text" name="GroupDetailEdit" /></label></p>
<p><label>GroupId <input type="text" name="GroupId" /></label></p>
<p><label>GroupName <input type="text" name="GroupName" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>networkReflect <input type="text" name="networkReflect" /></label></p>
<p><label>networkReflectAllowed <input type="text" name="networkReflectAllowed" /></label></p>
<p><label>oldGroup <input type="text" name="oldGroup" /></label></p>
<p><label>parentgroupname <input type="text" name="parentgroupname" /></label></p>
<p><label>selectnetwork <input type="text" name="selectnetwork" /></label></p>
<p><label>submit <input type="text" name="submit" /></label></p>
<p><label>subnetmask <input type="text" name="subnetmask" /></label></p>
<p><label>wl_generalgroupname <input type="text" name="wl_generalgroupname" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
