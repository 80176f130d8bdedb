<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_NewComputerList" %>
<!DOCTYPE html>
<html>
<head><title>NewComputerList</title></head>
<body>
<h1>NewComputerList</h1>
<p>This view has no action page.</p>
</body>
</html>
