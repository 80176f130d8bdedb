<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Manager_DownloadSetting" %>
<!DOCTYPE html>
<html>
<head><title>DownloadSetting</title></head>
<body>
<h1>DownloadSetting</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Manager/Action/DownloadSettingAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>submit</option><option>delete</option><option>Everyday</option><option>EveryHour</option></select></label></p>
<p><label>Address <input type="text" name="Address" /></label></p>
<p><label>AutoDownload <input type="text" name="AutoDownload" /></label></p>
<p><label>Date <input type="text" name="Date" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>Port <input type="text" name="Port" /></label></p>
<p><label>serverMaxRow <input type="text" name="serverMaxRow" /></label></p>
<p><label>Servers <input type="text" name="Servers" /></label></p>
<p><label>Time <input type="text" name="Time" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
