<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Computer_ComputerFileExecute" %>
<!DOCTYPE html>
<html>
<head><title>ComputerFileExecute</title></head>
<body>
<h1>ComputerFileExecute</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Computer/Action/ComputerFileCopyAction.aspx") %>">
<p><label>action <input type="text" name="action" /></label></p>
<p><label>ChangeCheckbox <input type="text" name="ChangeCheckbox" /></label></p>
<p><label>compresscheckbox <input type="text" name="compresscheckbox" /></label></p>
<p><label>deletecheckbox <input type="text" name="deletecheckbox" /></label></p>
<p><label>DestPath <input type="text" name="DestPath" /></label></p>
<p><label>encryptioncheckbox <input type="text" name="encryptioncheckbox" /></label></p>
<p><label>Execheckbox <input type="text" name="Execheckbox" /></label></p>
<p><label>ExecuteFileName <input type="text" name="ExecuteFileName" /></label></p>
<p><label>extensionData <input type="text" name="extensionData" /></label></p>
<p><label>from <input type="text" name="from" /></label></p>
<p><label>FullControlCheckbox <input type="text" name="FullControlCheckbox" /></label></p>
<p><label>GroupExecuteCheckbox <input type="text" name="GroupExecuteCheckbox" /></label></p>
<p><label>GroupReadCheckbox <input type="text" name="GroupReadCheckbox" /></label></p>
<p><label>GroupWriteCheckbox <input type="text" name="GroupWriteCheckbox" /></label></p>
<p><label>LinuxAllowed <input type="text" name="LinuxAllowed" /></label></p>
<p><label>MaskName <input type="text" name="MaskName" /></label></p>
<p><label>OtherExecuteCheckbox <input type="text" name="OtherExecuteCheckbox" /></label></p>
<p><label>OtherReadCheckbox <input type="text" name="OtherReadCheckbox" /></label></p>
<p><label>OtherWriteCheckbox <input type="text" name="OtherWriteCheckbox" /></label></p>
<p><label>OwnerExecuteCheckbox <input type="text" name="OwnerExecuteCheckbox" /></label></p>
<p><label>OwnerReadCheckbox <input type="text" name="OwnerReadCheckbox" /></label></p>
<p><label>OwnerWriteCheckbox <input type="text" name="OwnerWriteCheckbox" /></label></p>
<p><label>Parameter <input type="text" name="Parameter" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>path <input type="text" name="path" /></label></p>
<p><label>ReadCheckbox <input type="text" name="ReadCheckbox" /></label></p>
<p><label>ReadExecuteCheckbox <input type="text" name="ReadExecuteCheckbox" /></label></p>
<p><label>replacecheckbox <input type="text" name="replacecheckbox" /></label></p>
<p><label>SrcPath <input type="text" name="SrcPath" /></label></p>
<p><label>submit <input type="text" name="submit" /></label></p>
<p><label>UserTextName <input type="text" name="UserTextName" /></label></p>
<p><label>WindowsAllowed <input type="text" name="WindowsAllowed" /></label></p>
<p><label>WriteCheckbox <input type="text" name="WriteCheckbox" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
