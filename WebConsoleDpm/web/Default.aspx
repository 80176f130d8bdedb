<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage._Default" %>
<!DOCTYPE html>
<html>
<head>
<title>Web Console</title>
<script type="text/javascript">
var pageResources = <%= Init_PageResources() %>;
var controlResources = <%= Init_ControlResources() %>;
var clientConfig = <%= GetClientConfig() %>;
var trialPeriod = <%= GetTrialPeriod() %>;
var showNoticeDialog = <%= ShowNoticeDialog() ? "true" : "false" %>;
var Validators = {};
<%= CreateCommonValidators() %>
</script>
</head>
<body>
<p><%= HttpUtility.HtmlEncode(GetNoticeDialogMessage()) %></p>
<iframe name="top" src="<%= ResolveUrl("~/Common/MainPage/Top.aspx") %>" width="100%" height="600"></iframe>
</body>
</html>
