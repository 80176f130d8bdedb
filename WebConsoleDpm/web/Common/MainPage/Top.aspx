<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Common_MainPage_Top" %>
<!DOCTYPE html>
<html>
<head><title>Top</title></head>
<body>
<p><%= HttpUtility.HtmlEncode(GetWebServerVersionString()) %></p>
<form method="post" action="<%= ResolveUrl("~/Common/MainPage/Action/TopAction.aspx") %>">
<p><label>PerspectiveName <select name="PerspectiveName"><option>Resource</option><option>Management</option><option>Monitor</option></select></label>
<input type="submit" value="Switch" /></p>
</form>
<form method="post" action="<%= ResolveUrl("~/Common/MainPage/Action/TopAction.aspx") %>">
<p><input type="hidden" name="action" value="inittimezone" /><label>offsetvalue <input type="text" name="offsetvalue" value="0" /></label>
<input type="submit" value="Send time zone" /></p>
</form>
<p><a href="<%= ResolveUrl("~/" + GetTopUrl()[0]) %>">top</a></p>
<iframe name="body" src="<%= ResolveUrl("~/" + GetBodyUrl()[0]) %>" width="100%" height="500"></iframe>
</body>
</html>
