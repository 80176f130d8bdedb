<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Manager_DetailSetting" %>
<!DOCTYPE html>
<html>
<head><title>DetailSetting</title></head>
<body>
<h1>DetailSetting</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Manager/Action/DetailSettingAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>submit</option><option>checkbackupfolder</option></select></label></p>
<p><label>backupfolder <input type="text" name="backupfolder" /></label></p>
<p><label>clientservicecheckbox <input type="text" name="clientservicecheckbox" /></label></p>
<p><label>concurrencynumber <input type="text" name="concurrencynumber" /></label></p>
<p><label>deploygroupname <input type="text" name="deploygroupname" /></label></p>
<p><label>deployscenarioname <input type="text" name="deployscenarioname" /></label></p>
<p><label>deploywaitingtimeout <input type="text" name="deploywaitingtimeout" /></label></p>
<p><label>ErrorStopReboot <input type="text" name="ErrorStopReboot" /></label></p>
<p><label>execcount <input type="text" name="execcount" /></label></p>
<p><label>hardwareset <input type="text" name="hardwareset" /></label></p>
<p><label>ia32KernelComboBox <input type="text" name="ia32KernelComboBox" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>imagefolder <input type="text" name="imagefolder" /></label></p>
<p><label>ipAddressCombBox <input type="text" name="ipAddressCombBox" /></label></p>
<p><label>ipfKernelComboBox <input type="text" name="ipfKernelComboBox" /></label></p>
<p><label>licensecount <input type="text" name="licensecount" /></label></p>
<p><label>linuxinstall <input type="text" name="linuxinstall" /></label></p>
<p><label>modelnames <input type="text" name="modelnames" /></label></p>
<p><label>ospassword <input type="text" name="ospassword" /></label></p>
<p><label>OsTypeCombBox <input type="text" name="OsTypeCombBox" /></label></p>
<p><label>remotepoweroninterval <input type="text" name="remotepoweroninterval" /></label></p>
<p><label>remotepowerontimeout <input type="text" name="remotepowerontimeout" /></label></p>
<p><label>selectautoosdep <input type="text" name="selectautoosdep" /></label></p>
<p><label>selectdhcp <input type="text" name="selectdhcp" /></label></p>
<p><label>selectdhcptype <input type="text" name="selectdhcptype" /></label></p>
<p><label>sharefolderBK <input type="text" name="sharefolderBK" /></label></p>
<p><label>sharefolderPHO <input type="text" name="sharefolderPHO" /></label></p>
<p><label>upgradeclientservicecheckbox <input type="text" name="upgradeclientservicecheckbox" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
