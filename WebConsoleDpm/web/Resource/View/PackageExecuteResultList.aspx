<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_PackageExecuteResultList" %>
<!DOCTYPE html>
<html>
<head><title>PackageExecuteResultList</title></head>
<body>
<h1>PackageExecuteResultList</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/PackageExecuteResultListAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>refresh</option><option>RefreshList</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>macAddr <input type="text" name="macAddr" /></label></p>
<p><label>packageDisplayTypeSelect <input type="text" name="packageDisplayTypeSelect" /></label></p>
<p><label>packageName <input type="text" name="packageName" /></label></p>
<p><label>Search_DateEndDate <input type="text" name="Search_DateEndDate" /></label></p>
<p><label>Search_DateStartDate <input type="text" name="Search_DateStartDate" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
