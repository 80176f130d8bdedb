<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Group_BatchAssignScenario" %>
<!DOCTYPE html>
<html>
<head><title>BatchAssignScenario</title></head>
<body>
<h1>BatchAssignScenario</h1>
<p>This view has no action page.</p>
</body>
</html>
