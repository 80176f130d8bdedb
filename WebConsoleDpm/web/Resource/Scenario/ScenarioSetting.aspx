<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Scenario_ScenarioSetting" %>
<!DOCTYPE html>
<html>
<head><title>ScenarioSetting</title></head>
<body>
<h1>ScenarioSetting</h1>
<form method="post" action="<%= ResolveUrl("~/Resource/Scenario/Action/ScenarioSettingAction.aspx") %>">
<p><label>action <select name="action"><option>editscenario</option><option>copyscenario</option><option>addscenario</option><option>createfolder</option><option>ChangeOS</option><option>delayLoad</option><option>checkimage</option><option>getretable</option><option>getbktable</option><option>GETBKDATA</option><option>getimagedata</option><option>submit_addscenario</option><option>submit_copyscenario</option><option>submit_editscenario</option></select></label></p>
<p><label>appSelected <input type="text" name="appSelected" /></label></p>
<p><label>appSelectedPara <input type="text" name="appSelectedPara" /></label></p>
<p><label>backupimagefile <input type="text" name="backupimagefile" /></label></p>
<p><label>comid <input type="text" name="comid" /></label></p>
<p><label>comment <input type="text" name="comment" /></label></p>
<p><label>computername <input type="text" name="computername" /></label></p>
<p><label>createverifydatacheckbox <input type="text" name="createverifydatacheckbox" /></label></p>
<p><label>diskNum <input type="text" name="diskNum" /></label></p>
<p><label>folder <input type="text" name="folder" /></label></p>
<p><label>forecerebootbeforeexecheckbox <input type="text" name="forecerebootbeforeexecheckbox" /></label></p>
<p><label>from <input type="text" name="from" /></label></p>
<p><label>hidepartitioncheckbox <input type="text" name="hidepartitioncheckbox" /></label></p>
<p><label>hotfixSelected <input type="text" name="hotfixSelected" /></label></p>
<p><label>hotfixSelectedPara <input type="text" name="hotfixSelectedPara" /></label></p>
<p><label>id <input type="text" name="id" /></label></p>
<p><label>image <input type="text" name="image" /></label></p>
<p><label>imageFileNameCombBox1 <input type="text" name="imageFileNameCombBox1" /></label></p>
<p><label>imageFileNameCombBox2 <input type="text" name="imageFileNameCombBox2" /></label></p>
<p><label>imageFileNameCombBox3 <input type="text" name="imageFileNameCombBox3" /></label></p>
<p><label>imageFileNameCombBox4 <input type="text" name="imageFileNameCombBox4" /></label></p>
<p><label>imageFileNameCombBox5 <input type="text" name="imageFileNameCombBox5" /></label></p>
<p><label>imageFileNameCombBox6 <input type="text" name="imageFileNameCombBox6" /></label></p>
<p><label>imageFileNameCombBox7 <input type="text" name="imageFileNameCombBox7" /></label></p>
<p><label>imageFileNameCombBox8 <input type="text" name="imageFileNameCombBox8" /></label></p>
<p><label>mac <input type="text" name="mac" /></label></p>
<p><label>maxtargets <input type="text" name="maxtargets" /></label></p>
<p><label>maxtargets_restore <input type="text" name="maxtargets_restore" /></label></p>
<p><label>maxtransrate <input type="text" name="maxtransrate" /></label></p>
<p><label>maxtransrate_restore <input type="text" name="maxtransrate_restore" /></label></p>
<p><label>maxtransrate_restorecheckbox <input type="text" name="maxtransrate_restorecheckbox" /></label></p>
<p><label>maxtransratecheckbox <input type="text" name="maxtransratecheckbox" /></label></p>
<p><label>maxwaittime <input type="text" name="maxwaittime" /></label></p>
<p><label>maxwaittime_restore <input type="text" name="maxwaittime_restore" /></label></p>
<p><label>multicastttl <input type="text" name="multicastttl" /></label></p>
<p><label>multicastttl_restore <input type="text" name="multicastttl_restore" /></label></p>
<p><label>newParentID <input type="text" name="newParentID" /></label></p>
<p><label>numberofbackupgenerations <input type="text" name="numberofbackupgenerations" /></label></p>
<p><label>osNameCombBox <input type="text" name="osNameCombBox" /></label></p>
<p><label>ostype <input type="text" name="ostype" /></label></p>
<p><label>osType <input type="text" name="osType" /></label></p>
<p><label>parameterfile <input type="text" name="parameterfile" /></label></p>
<p><label>parentID <input type="text" name="parentID" /></label></p>
<p><label>restartafterapplaycheckbox <input type="text" name="restartafterapplaycheckbox" /></label></p>
<p><label>restoreimagefile <input type="text" name="restoreimagefile" /></label></p>
<p><label>restoreipaddress_upappipaddress <input type="text" name="restoreipaddress_upappipaddress" /></label></p>
<p><label>scenarioGroupName <input type="text" name="scenarioGroupName" /></label></p>
<p><label>scenarioname <input type="text" name="scenarioname" /></label></p>
<p><label>selectbackuprestore <input type="text" name="selectbackuprestore" /></label></p>
<p><label>selectcompressdata <input type="text" name="selectcompressdata" /></label></p>
<p><label>selectcopyimage <input type="text" name="selectcopyimage" /></label></p>
<p><label>SetSelectBackupRestoreAllowed <input type="text" name="SetSelectBackupRestoreAllowed" /></label></p>
<p><label>specifyFileNameCombBox <input type="text" name="specifyFileNameCombBox" /></label></p>
<p><label>specifyupdateexetiming <input type="text" name="specifyupdateexetiming" /></label></p>
<p><label>submit <input type="text" name="submit" /></label></p>
<p><label>transuseunicastcheckbox <input type="text" name="transuseunicastcheckbox" /></label></p>
<p><label>transuseunicastcheckbox_restore <input type="text" name="transuseunicastcheckbox_restore" /></label></p>
<p><label>turnoffafterexecheckbox <input type="text" name="turnoffafterexecheckbox" /></label></p>
<p><label>upappipaddress_restoreipaddress <input type="text" name="upappipaddress_restoreipaddress" /></label></p>
<p><label>uuid <input type="text" name="uuid" /></label></p>
<p><input type="submit" value="Send" /></p>
</form>
</body>
</html>
