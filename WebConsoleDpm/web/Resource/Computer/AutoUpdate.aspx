<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_AutoUpdate" %>
<!DOCTYPE html>
<html>
<head><title>AutoUpdate</title></head>
<body>
<h1>AutoUpdate</h1>
<p>This view has no action page.</p>
</body>
</html>
