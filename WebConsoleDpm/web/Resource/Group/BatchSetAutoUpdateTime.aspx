<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Group_BatchSetAutoUpdateTime" %>
<!DOCTYPE html>
<html>
<head><title>BatchSetAutoUpdateTime</title></head>
<body>
<h1>BatchSetAutoUpdateTime</h1>
<p>This view has no action page.</p>
</body>
</html>
