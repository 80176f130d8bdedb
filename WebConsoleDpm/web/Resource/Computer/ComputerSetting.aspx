<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_ComputerSetting" %>
<!DOCTYPE html>
<html>
<head><title>ComputerSetting</title></head>
<body>
<h1>ComputerSetting</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/ComputerSettingAction.aspx") %>">
<p><label>action <select name="action"><option>edit</option><option>add</option><option>addNewComputer</option><option>addMultiNewComputer</option><option>initSnrTree</option><option>delayLoad</option><option>delayLoadCMP</option><option>submit_add</option><option>submit_edit</option><option>submit_addNewComputer</option><option>submit_addMultiNewComputer</option></select></label></p>
<p><label>auApplayTimingCombBox <input type="text" name="auApplayTimingCombBox" /></label></p>
<p><label>auHoursCombBox <input type="text" name="auHoursCombBox" /></label></p>
<p><label>auHoursCombBoxFrom <input type="text" name="auHoursCombBoxFrom" /></label></p>
<p><label>auHoursCombBoxTo <input type="text" name="auHoursCombBoxTo" /></label></p>
<p><label>AULogOffWait <input type="text" name="AULogOffWait" /></label></p>
<p><label>AUlogOnNoExecute <input type="text" name="AUlogOnNoExecute" /></label></p>
<p><label>auRetryCountCombBox <input type="text" name="auRetryCountCombBox" /></label></p>
<p><label>auRetryIntervalCombBox <input type="text" name="auRetryIntervalCombBox" /></label></p>
<p><label>autoUpdateCombBox <input type="text" name="autoUpdateCombBox" /></label></p>
<p><label>autoUpdateTimeCombBox <input type="text" name="autoUpdateTimeCombBox" /></label></p>
<p><label>defaultgateway <input type="text" name="defaultgateway" /></label></p>
<p><label>DistinctName <input type="text" name="DistinctName" /></label></p>
<p><label>ExecuteTimeCheckbox <input type="text" name="ExecuteTimeCheckbox" /></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>GId <input type="text" name="GId" /></label></p>
<p><label>GroupId <input type="text" name="GroupId" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>IpAddress <input type="text" name="IpAddress" /></label></p>
<p><label>MAC <input type="text" name="MAC" /></label></p>
<p><label>mac <input type="text" name="mac" /></label></p>
<p><label>MachineName <input type="text" name="MachineName" /></label></p>
<p><label>MACType <input type="text" name="MACType" /></label></p>
<p><label>networkBootLoaderComboBox <input type="text" name="networkBootLoaderComboBox" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>poweron_shutdown_Date <input type="text" name="poweron_shutdown_Date" /></label></p>
<p><label>poweron_shutdown_Hour <input type="text" name="poweron_shutdown_Hour" /></label></p>
<p><label>poweron_shutdown_Minute <input type="text" name="poweron_shutdown_Minute" /></label></p>
<p><label>scenario <input type="text" name="scenario" /></label></p>
<p><label>ScenarioName <input type="text" name="ScenarioName" /></label></p>
<p><label>Schedule_Monthly_Type <input type="text" name="Schedule_Monthly_Type" /></label></p>
<p><label>ScheduleControl_datesetpoweronHour <input type="text" name="ScheduleControl_datesetpoweronHour" /></label></p>
<p><label>ScheduleControl_datesetpoweronMinute <input type="text" name="ScheduleControl_datesetpoweronMinute" /></label></p>
<p><label>ScheduleControl_datesetshutdownHour <input type="text" name="ScheduleControl_datesetshutdownHour" /></label></p>
<p><label>ScheduleControl_datesetshutdownMinute <input type="text" name="ScheduleControl_datesetshutdownMinute" /></label></p>
<p><label>ScheduleControl_forcedtoshutdowncheckbox1 <input type="text" name="ScheduleControl_forcedtoshutdowncheckbox1" /></label></p>
<p><label>ScheduleControl_forcedtoshutdowncheckbox2 <input type="text" name="ScheduleControl_forcedtoshutdowncheckbox2" /></label></p>
<p><label>ScheduleControl_fricheckbox <input type="text" name="ScheduleControl_fricheckbox" /></label></p>
<p><label>ScheduleControl_moncheckbox <input type="text" name="ScheduleControl_moncheckbox" /></label></p>
<p><label>ScheduleControl_satcheckbox <input type="text" name="ScheduleControl_satcheckbox" /></label></p>
<p><label>ScheduleControl_scheduletyperadio <input type="text" name="ScheduleControl_scheduletyperadio" /></label></p>
<p><label>ScheduleControl_suncheckbox <input type="text" name="ScheduleControl_suncheckbox" /></label></p>
<p><label>ScheduleControl_thucheckbox <input type="text" name="ScheduleControl_thucheckbox" /></label></p>
<p><label>ScheduleControl_tuecheckbox <input type="text" name="ScheduleControl_tuecheckbox" /></label></p>
<p><label>ScheduleControl_wedcheckbox <input type="text" name="ScheduleControl_wedcheckbox" /></label></p>
<p><label>scheduleTime <input type="text" name="scheduleTime" /></label></p>
<p><label>ScheduleType <input type="text" name="ScheduleType" /></label></p>
<p><label>selectnetwork <input type="text" name="selectnetwork" /></label></p>
<p><label>SetScenarioScheduleAllowed <input type="text" name="SetScenarioScheduleAllowed" /></label></p>
<p><label>setScheduleAllowed <input type="text" name="setScheduleAllowed" /></label></p>
<p><label>shutdown_poweron_Date <input type="text" name="shutdown_poweron_Date" /></label></p>
<p><label>shutdown_poweron_Hour <input type="text" name="shutdown_poweron_Hour" /></label></p>
<p><label>shutdown_poweron_Minute <input type="text" name="shutdown_poweron_Minute" /></label></p>
<p><label>subnetmask <input type="text" name="subnetmask" /></label></p>
<p><label>UUID <input type="text" name="UUID" /></label></p>
<p><label>uuid <input type="text" name="uuid" /></label></p>
<p><label>UUID-MAC <input type="text" name="UUID-MAC" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
