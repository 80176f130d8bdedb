<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Group_BatchSetNetwork" %>
<!DOCTYPE html>
<html>
<head><title>BatchSetNetwork</title></head>
<body>
<h1>BatchSetNetwork</h1>
<p>This view has no action page.</p>
</body>
</html>
