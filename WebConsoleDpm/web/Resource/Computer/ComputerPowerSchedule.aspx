<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_ComputerPowerSchedule" %>
<!DOCTYPE html>
<html>
<head><title>ComputerPowerSchedule</title></head>
<body>
<h1>ComputerPowerSchedule</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/ComputerPowerScheduleAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>submit_powerschedule</option></select></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>from <input type="text" name="from" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>poweron_shutdown_Date <input type="text" name="poweron_shutdown_Date" /></label></p>
<p><label>poweron_shutdown_Hour <input type="text" name="poweron_shutdown_Hour" /></label></p>
<p><label>poweron_shutdown_Minute <input type="text" name="poweron_shutdown_Minute" /></label></p>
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
<p><label>setScheduleAllowed <input type="text" name="setScheduleAllowed" /></label></p>
<p><label>shutdown_poweron_Date <input type="text" name="shutdown_poweron_Date" /></label></p>
<p><label>shutdown_poweron_Hour <input type="text" name="shutdown_poweron_Hour" /></label></p>
<p><label>shutdown_poweron_Minute <input type="text" name="shutdown_poweron_Minute" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
