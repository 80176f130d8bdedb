<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Common_Body" %>
<!DOCTYPE html>
<html>
<head><title>Body</title></head>
<body>
<form method="post" action="<%= ResolveUrl("~/Common/MainPage/BodyAction.aspx") %>" target="detail">
<p><label>action <select name="action"><option>RefreshTree</option><option>delayLoad</option></select></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>treeNodeId <input type="text" name="treeNodeId" /></label></p>
<p><label>expandnodes <input type="text" name="expandnodes" /></label></p>
<p><label>currenttorootnodes <input type="text" name="currenttorootnodes" /></label></p>
<p><label>selectedId <input type="text" name="selectedId" /></label></p>
<p><label>isOpenOtherObjectDetail <input type="text" name="isOpenOtherObjectDetail" /></label></p>
<p><label>getSelectNodeChild <input type="text" name="getSelectNodeChild" /></label></p>
<p><input type="submit" value="Load tree" /></p>
</form>
<form method="post" action="<%= ResolveUrl("~/Common/MainPage/Action/DetailAction.aspx") %>" target="detail">
<p><label>id <input type="text" name="id" /></label>
<label>requestUrl <input type="text" name="requestUrl" value="1" /></label>
<label>requestActionUrl <input type="text" name="requestActionUrl" /></label></p>
<p><label>openUrl <input type="text" name="openUrl" /></label>
<label>openActionUrl <input type="text" name="openActionUrl" /></label>
<label>action <input type="text" name="action" value="show" /></label></p>
<p><input type="submit" value="Open detail" /></p>
</form>
<iframe name="detail" width="100%" height="400"></iframe>
</body>
</html>
