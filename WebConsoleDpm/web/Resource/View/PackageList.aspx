<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_View_PackageList" %>
<!DOCTYPE html>
<html>
<head><title>PackageList</title></head>
<body>
<h1>PackageList</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/View/Action/PackageListAction.aspx") %>">
<p><label>action <select name="action"><option>show</option><option>RefreshList</option><option>refresh</option></select></label></p>
<p><label>computername <input type="text" name="computername" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>imageTypeSelect <input type="text" name="imageTypeSelect" /></label></p>
<p><label>packageDisplayOSSelect <input type="text" name="packageDisplayOSSelect" /></label></p>
<p><label>packageDisplayTypeSelect <input type="text" name="packageDisplayTypeSelect" /></label></p>
<p><label>Search_DateEndDate <input type="text" name="Search_DateEndDate" /></label></p>
<p><label>Search_DateStartDate <input type="text" name="Search_DateStartDate" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
