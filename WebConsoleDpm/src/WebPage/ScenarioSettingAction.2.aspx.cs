/*
 * Serves the scenario settings page. A request with no "submit" value runs Initialize, which picks
 * a branch by the "action" value, gathers scenario data, combo boxes, tables and menus into the
 * dataSerializer hashtable, and writes it out as JSON. A request with a "submit" value runs
 * Execute, which loads a default or stored scenario into the scenarioInfo field, overlays the
 * posted form values tab by tab through RequestScenarioInfo, and then adds or updates the scenario
 * through the per-session API. The two fields scenarioInfo and dataSerializer are the state the
 * methods share within one request, so the order of calls matters: initAllControls reads the
 * scenarioInfo field, and the tab setters all write into whatever object that field holds. Image
 * file names carry placeholder tokens: SetImageFileName adds them from checkbox values, and
 * GetImageFileName strips them back out into flags for the client.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;

using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_Action_ScenarioSettingAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Entry point. The "submit" parameter alone decides the path: a missing or empty value
        /// means a data request for the page (Initialize), and any other value means a form
        /// submission (Execute).
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);
            DPMUtility.DumpHttpReuest(Request, logger);

            if (string.IsNullOrEmpty(Request["submit"]))
            {
                Initialize();
            }
            else
            {
                Execute();
            }

            logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
        }

        /// <summary>
        /// Builds the page data for one "action" value. The editscenario, copyscenario and
        /// addscenario branches fill in the scenario data and fall through to the shared menu and
        /// JSON output at the end. The createfolder, ChangeOS, delayLoad and checkimage branches
        /// return early. Createfolder writes no response body, and the other three write only their
        /// own keys. An unknown action is logged and still gets the menus and an empty group name.
        /// </summary>
        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Initialize", GetType().Name);
            // Stays empty for copyscenario and for an unknown action, so those responses send an
            // empty ScenarioGroupName.
            string scenarioGroupUserName = string.Empty;
            string id = Request["id"];
            string actionMode = Request["action"];
            switch (actionMode)
            {
                case "editscenario" :
                    // For editing, the id arrives Base64-encoded and is decoded into the scenario
                    // name before it is used for the node path and the lookup.
                    id = DPMUtility.GetStringByBase64Code(id);
                    dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], id, "javascript:return void(0);"));
                    scenarioGroupUserName = DPMUtility.GetObjectResourceId(Request["parentID"]);
                    // The field is assigned before initAllControls runs, because initAllControls
                    // reads the current OS and file-name selections from the field and not from
                    // its argument.
                    scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(id, scenarioGroupUserName);
                    initAllControls(scenarioInfo);
                    AddCurrentScenarioData(scenarioInfo);
                    // Tells the client whether any computer already uses this scenario, judged by
                    // the computer names the API returns for it.
                    dataSerializer.Add("hasAssignedComputer", AssignedComputer(scenarioInfo.ScenarioName));
                    break;
                case "copyscenario" :
                    // When the request comes from the group detail page, the id is used as a plain
                    // scenario name. From the scenario detail page it is Base64-encoded and is
                    // decoded below.
                    if ("ScenarioGroupDetail".Equals(Request["from"]))
                    {
                        dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], Resources.Message.DPM.Global.Title_CopyScenario, "javascript:return void(0);"));
                        scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(id);
                        // The copy gets a fresh name with a timestamp suffix, built by
                        // GetCopyOfScenarioName, so it does not clash with the source scenario.
                        scenarioInfo.ScenarioName = GetCopyOfScenarioName(id);
                        initAllControls(scenarioInfo);
                        AddCurrentScenarioData(scenarioInfo);
                        // The scenario group tree is sent so that the user can choose the group
                        // the copy goes into. Execute later reads that choice from "newParentID".
                        SSCTree tree = ScenarioUtility.GetScenarioGroupTree(false);
                        dataSerializer.Add("tree", tree);
                    }
                    else
                    {
                        // ScenarioDetailActionの場合
                        id = DPMUtility.GetStringByBase64Code(id);

                        // NodePathをシナリオの所属スコープで作っているのはScenarioGroupDetail
                        string selectedUrl = DPMUtility.GetActinSelectedUrl(
                            Request["id"],
                            Request["parentID"],
                            string.Empty,
                            "Resource/Scenario/ScenarioDetail.aspx",
                            "Resource/Scenario/Action/ScenarioDetailAction.aspx"
                            );
                        // This node path links back to the scenario detail page through
                        // selectedUrl, and the copy title becomes its last, inert node.
                        dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], id, selectedUrl, Resources.Message.DPM.Global.Title_CopyScenario, "javascript:return void(0);"));

                        scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(id);
                        scenarioInfo.ScenarioName = GetCopyOfScenarioName(id);
                        initAllControls(scenarioInfo);
                        AddCurrentScenarioData(scenarioInfo);
                        SSCTree tree = ScenarioUtility.GetScenarioGroupTree(false);
                        dataSerializer.Add("tree", tree);
                    }
                    break;
                case "addscenario" :
                    string nodepathh = Resources.Message.DPM.Global.Title_AddScenario;
                    // Only the local default object feeds the choice lists here. The scenarioInfo
                    // field keeps its initial empty ScenarioInfo, so the selections read by
                    // initAllControls come from that object.
                    Caltetix.Dpm.Model.IScenarioInfo defaultScenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDefaultScenarioInfo();
                    initAllControls(defaultScenarioInfo);
                    AddCurrentScenarioData(defaultScenarioInfo);
                    // For addscenario, "id" is the parent group node, and the same value is turned
                    // into the group name on the next line.
                    dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"], nodepathh, "javascript:return void(0);"));
                    scenarioGroupUserName = DPMUtility.GetObjectResourceId(Request["id"]);
                    break;
                case "createfolder" :
                    // Creates a folder named by the "folder" parameter and returns at once,
                    // without writing a response and without the exit log.
                    DpmAPIManager.GetAPI(Session.SessionID).Remote.CreateFolder(Request["folder"]);
                    return;
                case "ChangeOS":
                    // Rebuilds only the file-name combo box for the OS type the client just chose.
                    // It passes null as the current selection, so no entry is preselected.
                    Caltetix.Dpm.Model.IScenarioInfo sio = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDefaultScenarioInfo();
                    dataSerializer.Add("specifyFileNameCombBox", ScenarioUtility.CreateSpecifyFileNameCombBox(
                        sio.OsInfo.FileName,
                        null,
                        Request["osType"]));
                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                    logger.DebugFormat("Exit : {0}.Initialize", GetType().Name);
                    return ;
                case "delayLoad":
                    // Serves lazy loading of the group tree: it returns only the children of node
                    // "id".
                    dataSerializer.Add("subTree", 
                        ScenarioUtility.GetSubScenarioGroupTree(Request["id"], false));
                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                    logger.DebugFormat("Exit : {0}.Initialize", GetType().Name);
                    return;
                case "checkimage":
                    bool exitsImage = false;
                    // The image name goes through SetImageFileName, so the check looks for the
                    // same decorated path a submit would store. For example, "C:\img\a.lbr" with
                    // computername=1 is checked as "C:\img\a_|COMPNAME|.lbr". A missing name or an
                    // exception leaves the answer false.
                    if (!string.IsNullOrEmpty(Request["image"]))
                    {
                        try
                        {
                            exitsImage = File.Exists(SetImageFileName(Request["image"]));
                        }
                        catch (Exception e)
                        {
                            logger.ErrorFormat("Failed to check whether image exists. Image : {0}, Exception: \n{1}", Request["image"], e);
                        }
                    }

                    dataSerializer.Add("existsimage", exitsImage);
                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                    logger.DebugFormat("Exit : {0}.Initialize", GetType().Name);
                    return;
                default :
                    // An unknown action is only logged. Execution continues, so the menus below
                    // are still built and sent.
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            // シナリオグループパスを生成
            dataSerializer.Add("ScenarioGroupName", scenarioGroupUserName);

            // リソースメニュー生成
            SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioSetting", "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
            // Both menus are built from the same "Resource"/"ScenarioSetting" configuration and
            // the current license. Only the third argument differs, which selects the resource
            // menu here and the configuration menu below.
            dataSerializer.Add("ResourceMenu", resourceMenu);
            // コンフィグレーションメニュー生成
            SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioSetting", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ConfigurationMenu", configurationMenu);


            // All keys gathered in dataSerializer by the branch above go out in one JSON object.
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.DebugFormat("Exit : {0}.Initialize", GetType().Name);
        }

        /// <summary>
        /// Adds the combo boxes and lists that the settings tabs need. The parameter supplies the
        /// available choices (image files, OS kinds, file names), while the current selections for
        /// the OS and file-name boxes come from the scenarioInfo field, so the caller must set that
        /// field first.
        /// </summary>
        private void initAllControls(Caltetix.Dpm.Model.IScenarioInfo defaultScenarioInfo)
        {
            logger.DebugFormat("Enter : {0}.initAllControls", GetType().Name);
            SSCMenu combBoxItem = null;
            // Runs for i = 1..8 and creates imageFileNameCombBox1 to imageFileNameCombBox8, all
            // from the same image list. SetHWTab reads back exactly these eight names.
            for (int i = 1; i < 9; i++)
            {
                combBoxItem = ScenarioUtility.CreateEmptyCombBox(defaultScenarioInfo.HwInfo.ImageFileName, "imageFileNameCombBox" + i.ToString());
                combBoxItem.onchange = "javascript:imageFileNameChanged(this)";
                dataSerializer.Add("imageFileNameCombBox" + i.ToString(), combBoxItem);
            }
            dataSerializer.Add("osNameCombBox", ScenarioUtility.CreateOSNameCombBox(defaultScenarioInfo.OsInfo.OSKind, scenarioInfo.OsInfo.OSSelect));
            List<string> osTypes = new List<string>();
            if (defaultScenarioInfo != null)
            {
                // osTypes starts with an empty entry, followed by one entry per OSKind in list
                // order. Two OS kinds therefore give three entries.
                osTypes.Add(string.Empty);
                for (int i = 0; i < defaultScenarioInfo.OsInfo.OSKind.Count; i++)
                {
                    osTypes.Add(defaultScenarioInfo.OsInfo.OSKind[i].OSKind);
                }
            }

            dataSerializer.Add("osTypes", osTypes);

            // The file-name box is filtered by the OS type derived from the current scenario, and
            // its selection is that scenario's FileNameSelect.
            dataSerializer.Add("specifyFileNameCombBox", ScenarioUtility.
                CreateSpecifyFileNameCombBox(defaultScenarioInfo.OsInfo.FileName, scenarioInfo.OsInfo.FileNameSelect, ScenarioUtility.GetOSTypeByName(scenarioInfo)));
            dataSerializer.Add("shaTableAction", CreateSHATableAction());
            logger.DebugFormat("Exit : {0}.initAllControls", GetType().Name);
        }


        /// <summary>
        /// Builds the Add/Delete menu shown above the update and application table. Its items call
        /// the client functions addSHA and delSHA.
        /// </summary>
        private SSCMenu CreateSHATableAction()
        {
            SSCMenu menu = new SSCMenu();
            menu.id = "shaTableActionMenu";

            SSCMenuItem addAction = new SSCMenuItem();
            addAction.id = "addAction";
            addAction.name = Resources.Messages.Button_Add;
            addAction.action = "javascript:addSHA();";
            menu.Add(addAction);
            SSCMenuItem deleteAction = new SSCMenuItem();
            deleteAction.id = "deleteAction";
            deleteAction.name = Resources.Messages.Button_Delete;
            deleteAction.action = "javascript:delSHA();";
            menu.Add(deleteAction);

            return menu;
        }

        /// <summary>
        /// Copies every field the settings tabs show from the given scenario into dataSerializer,
        /// under the keys the client reads. Each key is added exactly once, so calling this twice
        /// in one request would throw on the first duplicate key.
        /// </summary>
        private void AddCurrentScenarioData(Caltetix.Dpm.Model.IScenarioInfo sceanrio)
        {
            logger.DebugFormat("Enter : {0}.AddCurrentScenarioData", GetType().Name);
            dataSerializer.Add("ScenarioName", sceanrio.ScenarioName);
            dataSerializer.Add("Comment", sceanrio.BackupInfo.Comment);
            // The selection lists are sent as arrays and not as List instances.
            dataSerializer.Add("imageFileSelected", sceanrio.HwInfo.ImageFileSelect.ToArray());
            dataSerializer.Add("OSSelect", sceanrio.OsInfo.OSSelect);
            dataSerializer.Add("SetParameterFile", sceanrio.OsInfo.SetParameterFile);
            dataSerializer.Add("HotfixSelect", sceanrio.HotfixInfo.HotfixSelect.ToArray());
            dataSerializer.Add("hotfixUpdateAtOnce", sceanrio.HotfixInfo.UpdateAtOnce);
            dataSerializer.Add("hotfixTargetMaxNum", sceanrio.HotfixInfo.Hotfixoption.TargetMaxNum);
            dataSerializer.Add("hotfixWaitMaxTime", sceanrio.HotfixInfo.Hotfixoption.WaitMaxTime);
            dataSerializer.Add("hotfixFlag", sceanrio.HotfixInfo.Mode);
            dataSerializer.Add("ApplicationSelect", sceanrio.ApInfo.ApplicationSelect.ToArray());
            dataSerializer.Add("appUpdateAtOnce", sceanrio.ApInfo.UpdateAtOnce);
            dataSerializer.Add("appTargetMaxNum", sceanrio.ApInfo.ApplicationOption.TargetMaxNum);
            dataSerializer.Add("appWaitMaxTime", sceanrio.ApInfo.ApplicationOption.WaitMaxTime);
            dataSerializer.Add("appFlag", sceanrio.ApInfo.Mode);

            // Two tables are built: shaTable lists the hotfixes and applications already selected,
            // and addSHATable lists the available ones not yet selected.
            dataSerializer.Add("shaTable", GetSHATableView(GetSHATableItems(sceanrio.HotfixInfo, sceanrio.ApInfo)));
            dataSerializer.Add("addSHATable", GetSHATableView(GetAddSHATableItems(sceanrio.HotfixInfo, sceanrio.ApInfo)));

            dataSerializer.Add("SelectBackupRestore", sceanrio.BackupInfo.SelectBackupRestore);
            // Without a stored image name, the backup folder from the server settings is offered,
            // with a trailing backslash added. For example, "D:\Backup" becomes "D:\Backup\". An
            // empty folder path stays empty.
            if (string.IsNullOrEmpty(sceanrio.BackupInfo.ImageFileName))
            {
                string backupFolderPath = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DetailSet.ServerInfo.BKFolderPath;
                if (!string.IsNullOrEmpty(backupFolderPath) && !backupFolderPath.EndsWith("\\"))
                {
                    backupFolderPath += "\\";
                }
                // Both paths go through GetImageFileName, which strips placeholder tokens and sets
                // the matching flags before ImageFileName is added.
                GetImageFileName(backupFolderPath);
            }
            else
            {
                GetImageFileName(sceanrio.BackupInfo.ImageFileName);
            }
            dataSerializer.Add("SelectBackup", sceanrio.BackupInfo.SelectBackup);
            // DiskNumber is a comma-separated list. "0,1" splits into two parts and adds MultiDisk
            // = "true", while a single "0" adds no MultiDisk key at all.
            if(sceanrio.BackupInfo.DiskNumber.Split(',').Length>1)
            {
               dataSerializer.Add("MultiDisk","true");
            }
            dataSerializer.Add("DiskNumber", sceanrio.BackupInfo.DiskNumber);
            dataSerializer.Add("Partition", sceanrio.BackupInfo.Partition);
            dataSerializer.Add("PartitionNumber", sceanrio.BackupInfo.PartitionNumber);
            dataSerializer.Add("restoreTargetMaxNumber", sceanrio.BackupInfo.TargetMaxNumber);
            dataSerializer.Add("restoreWaitMaxTime", sceanrio.BackupInfo.WaitMaxTime);
            dataSerializer.Add("restoreFlag", sceanrio.BackupInfo.Mode);
            dataSerializer.Add("storesBackupFileNumber", sceanrio.BackupInfo.StoresBackupFileNumber);
            dataSerializer.Add("verifyLevel", sceanrio.BackupInfo.VerifyLevel);

            dataSerializer.Add("optionReboot", sceanrio.ExecutionInfo.Reboot);
            dataSerializer.Add("optionShutdown", sceanrio.ExecutionInfo.Shutdown);
            dataSerializer.Add("detailUpAppAddress", sceanrio.ExecutionInfo.DetailOption.UpAppAddress);
            dataSerializer.Add("detailBackResIPAddress", sceanrio.ExecutionInfo.DetailOption.BackResIPAddress);
            dataSerializer.Add("detailTTL", sceanrio.ExecutionInfo.DetailOption.TTL);
            dataSerializer.Add("detailBMaxTransRate", sceanrio.ExecutionInfo.DetailOption.MaxTransRate);
            dataSerializer.Add("detailMaxTransRate", sceanrio.ExecutionInfo.DetailOption.MaxTransRateValue);
            dataSerializer.Add("detailCompressionData", sceanrio.ExecutionInfo.DetailOption.CompressionData);
            dataSerializer.Add("detailHidePartition", sceanrio.ExecutionInfo.DetailOption.HidePartition);
            logger.DebugFormat("Exit : {0}.AddCurrentScenarioData", GetType().Name);
        }

        
        /// <summary>
        /// Reverses the decoration done by SetImageFileName. Each placeholder token is searched for
        /// and removed on its own, so their order does not matter. For example,
        /// "D:\b\img_|COMPNAME|_|MAC|.lbr" sets computerFlag and macFlag to "true" and sends
        /// "D:\b\img.lbr". A flag that is not set is simply absent from the output.
        /// </summary>
        private void GetImageFileName(string fileNamePath)
        {
            if (fileNamePath.Contains("_|COMPNAME|"))
            {
                dataSerializer.Add("computerFlag", "true");
                fileNamePath = fileNamePath.Replace("_|COMPNAME|", string.Empty);
            }
            if (fileNamePath.Contains("_|MAC|"))
            {
                dataSerializer.Add("macFlag", "true");
                fileNamePath = fileNamePath.Replace("_|MAC|", string.Empty);
            }
            if (fileNamePath.Contains("_|UUID|"))
            {
                dataSerializer.Add("uuidFlag", "true");
                fileNamePath = fileNamePath.Replace("_|UUID|", string.Empty);
            }
            dataSerializer.Add("ImageFileName", fileNamePath);
        }

        /// <summary>
        /// Saves a submitted form. For add and copy it starts from the default scenario or the
        /// source scenario, sets the target group and the new name, applies the form, then calls
        /// AddScenario. For edit it reloads the stored scenario and calls UpdateScenarioInfo,
        /// leaving the name and group unchanged. Any other action does nothing.
        /// </summary>
        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", GetType().Name);
            string actionMode = Request["action"];
            if (actionMode.Equals("submit_addscenario") || actionMode.Equals("submit_copyscenario"))
            {
                if (actionMode.Equals("submit_addscenario")) {
                    scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDefaultScenarioInfo();
                    scenarioInfo.ScenarioGroupName = DPMUtility.GetObjectResourceId(Request["id"]);
                } else {
                    // The source name is decoded the same way as in Initialize's copyscenario
                    // branch: it stays raw from the group detail page and is Base64-decoded
                    // otherwise. An empty result aborts the request with an argument error.
                    string ScenarioName = "ScenarioGroupDetail".Equals(Request["from"]) ? Request["id"] : DPMUtility.GetStringByBase64Code(Request["id"]);
                    if (string.IsNullOrEmpty(ScenarioName)) {
                        throw InternalOperationException.ArgumentError;
                    }
                    scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(ScenarioName);
                    // A copy lands in the group chosen from the tree, "newParentID", and not in
                    // the source's group.
                    scenarioInfo.ScenarioGroupName = DPMUtility.GetObjectResourceId(Request["newParentID"]);
                }
                scenarioInfo.ScenarioName = Request["scenarioname"];
                // The form overlay runs after the base scenario is loaded. Fields the form does
                // not supply keep the values from the default or stored scenario.
                RequestScenarioInfo();
                DpmAPIManager.GetAPI(Session.SessionID).Resource.AddScenario(scenarioInfo);

                // Only a copy started outside the group detail page gets a JSON reply. It carries
                // the tree node id of the target group and the Base64-encoded new name, so the
                // client can locate the new scenario. All other submits write no body.
                if (actionMode.Equals("submit_copyscenario") && !"ScenarioGroupDetail".Equals(Request["from"])) {
                    // シナリオ詳細画面の場合はリダイレクトしない
                    dataSerializer.Add("parentID", DPMUtility.CreateTreeNodeId(DPMUtility.GetManagerTreeNodeId(Request["parentID"]), scenarioInfo.ScenarioGroupName, TreeNodeType.ScenarioGroup));
                    dataSerializer.Add("scenarioID", DPMUtility.ConvertToBase64String(Request["scenarioname"]));
                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                }
            }
            else if (actionMode.Equals("submit_editscenario"))
            {
                string scenarioName = DPMUtility.GetStringByBase64Code(Request["id"]);
                if (string.IsNullOrEmpty(scenarioName))
                {
                    // An id that decodes to an empty name stops the update before any API call is
                    // made.
                    throw InternalOperationException.ArgumentError;
                }
                scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(scenarioName);
                RequestScenarioInfo();
                DpmAPIManager.GetAPI(Session.SessionID).Resource.UpdateScenarioInfo(scenarioInfo);
            }

            logger.DebugFormat("Exit : {0}.Execute", GetType().Name);
        }


        #region RequestScenarioInfo
        /// <summary>
        /// Applies the form tab by tab, in a fixed order. SetBackupRestoreTab must run after the OS
        /// and update tabs: restore and incremental backup clear the OS, hotfix and application
        /// selections set earlier, and restore also overwrites the TTL and transfer-rate values
        /// that SetUpdatAndAppTab may have written.
        /// </summary>
        private void RequestScenarioInfo()
        {
            logger.DebugFormat("Enter : {0}.RequestScenarioInfo", GetType().Name);
            SetHWTab();
            SetOSTab();
            SetUpdatAndAppTab();
            SetBackupRestoreTab();
            SetOptionTab();
            logger.DebugFormat("Exit : {0}.RequestScenarioInfo", GetType().Name);
        }

        /// <summary>
        /// Replaces the image selection with the non-empty values of the eight combo boxes, in box
        /// order. For example, box1 "a", box2 "", box3 "b" gives ["a", "b"], and all boxes empty
        /// gives an empty list.
        /// </summary>
        private void SetHWTab()
        {
            logger.DebugFormat("Enter : {0}.SetHWTab", GetType().Name);
            string[] imageNames = new string[] { "imageFileNameCombBox1", "imageFileNameCombBox2", "imageFileNameCombBox3", "imageFileNameCombBox4", "imageFileNameCombBox5", "imageFileNameCombBox6", "imageFileNameCombBox7", "imageFileNameCombBox8" };

            List<string> imageFileSelect = new List<string>();

            for (int i = 0; i < imageNames.Length; i++)
            {
                string fileName = Request[imageNames[i]];
                if (!string.IsNullOrEmpty(fileName))
                {
                    imageFileSelect.Add(fileName);
                }
            }

            scenarioInfo.HwInfo.ImageFileSelect = imageFileSelect;
            logger.DebugFormat("Exit : {0}.SetHWTab", GetType().Name);
        }

        private void SetOSTab()
        {
            logger.DebugFormat("Enter : {0}.SetOSTab", GetType().Name);
            // A missing field keeps the current OS selection, but an empty string is still
            // written.
            if (Request["osNameCombBox"] != null)
            {
                scenarioInfo.OsInfo.OSSelect = Request["osNameCombBox"];
            }
            // "0" turns the parameter file off and keeps the stored file name. "1" turns it on and
            // takes the chosen file name. Any other or missing value drops the first two
            // characters of the existing FileNameSelect (for example "xyabc" becomes "abc") and
            // logs a warning.
            switch (Request["parameterfile"])
            {
                case "0":
                    scenarioInfo.OsInfo.SetParameterFile = false;
                    break;
                case "1":
                    scenarioInfo.OsInfo.SetParameterFile = true;
                    scenarioInfo.OsInfo.FileNameSelect = Request["specifyFileNameCombBox"];
                    break;
                default:
                    if (!string.IsNullOrEmpty(scenarioInfo.OsInfo.FileNameSelect))
                    {
                        scenarioInfo.OsInfo.FileNameSelect = scenarioInfo.OsInfo.FileNameSelect.Substring(2);
                    }
                    logger.WarnFormat("{0}. SetOSTab", GetType().Name); break;
            }
            logger.DebugFormat("Exit : {0}.SetOSTab", GetType().Name);
        }

        /// <summary>
        /// Writes the update and application settings. For a Linux OS type (matched
        /// case-insensitively) it only clears both selections and returns, so timing, mode and
        /// multicast options keep their previous values. Otherwise the hotfix values are read
        /// first, and the application side then copies the same timing and mode, so both always
        /// agree.
        /// </summary>
        private void SetUpdatAndAppTab()
        {
            logger.DebugFormat("Enter : {0}.SetUpdatAndAppTab", GetType().Name);
            //linuxの場合は、パラメータを未設定にしておく
            if (Request["ostype"].ToLower().Equals("linux"))
            {
                scenarioInfo.HotfixInfo.HotfixSelect.Clear();
                scenarioInfo.ApInfo.ApplicationSelect.Clear();
                return ;
            }
            // A fresh option object is created. It is stored only on the unicast path below, so
            // the multicast path keeps the scenario's existing option values.
            HotfixOption option = new HotfixOption();

            // SHA
            List<string> hotfixSelectFileNames = new List<string>();
            if (!string.IsNullOrEmpty(Request["hotfixSelected"]))
            {
                // The selected list is split by CommonUtility.StringSplit, and an empty or missing
                // value gives an empty selection.
                hotfixSelectFileNames = new List<string>(CommonUtility.StringSplit(Request["hotfixSelected"]));
            }
            scenarioInfo.HotfixInfo.HotfixSelect = hotfixSelectFileNames;

            switch (Request["specifyupdateexetiming"])
            {
                case "0":
                    scenarioInfo.HotfixInfo.UpdateAtOnce = true;
                    break;
                case "1":
                    scenarioInfo.HotfixInfo.UpdateAtOnce = false;
                    break;
                default:
                    logger.WarnFormat("{0}.SetUpdatAndAppTab", GetType().Name); break;
            }

            // The mode is rebuilt from scratch on every submit, so a flag that is unchecked now is
            // cleared even if it was stored before. With both restart and multicast chosen, the
            // mode is RESTART_AFTER_UPDATE | MULTICAST_SEESION.
            scenarioInfo.HotfixInfo.Mode = 0;

            // まとめて適用時に再起動する
            if (Request["restartafterapplaycheckbox"] == "1")
            {
                scenarioInfo.HotfixInfo.Mode |= Convert.ToInt32(ScenarioMode.RESTART_AFTER_UPDATE);
            }

            // マルチキャストを利用する
            if (Request["transuseunicastcheckbox"] == "0")
            {
                // A value of "0" in the unicast checkbox selects multicast. Any other value,
                // including a missing one, takes the unicast branch and its numeric fields.
                scenarioInfo.HotfixInfo.Mode |= Convert.ToInt32(ScenarioMode.MULTICAST_SEESION);
            }
            else
            {
                // 受信最大台数
                string maxTargets = Request["maxtargets"];
                // マルチキャスト待ち最大時間
                string maxWaitTime = Request["maxwaittime"];

                if (!string.IsNullOrEmpty(maxTargets))
                {
                    // An empty field leaves the new option object's own initial value. Non-numeric
                    // text makes Convert.ToInt32 throw a FormatException.
                    option.TargetMaxNum = Convert.ToInt32(maxTargets);
                }
                if (!string.IsNullOrEmpty(maxWaitTime))
                {
                    option.WaitMaxTime = Convert.ToInt32(maxWaitTime);
                }

                // The same option instance is assigned to both the hotfix and the application
                // settings, so they share one object.
                scenarioInfo.HotfixInfo.Hotfixoption = option;
                scenarioInfo.ApInfo.ApplicationOption = option;
                scenarioInfo.ExecutionInfo.DetailOption.UpAppAddress = Request["upappipaddress_restoreipaddress"];
                // A missing TTL field converts to 0, because Convert.ToInt32 returns 0 for a null
                // string.
                scenarioInfo.ExecutionInfo.DetailOption.TTL = Convert.ToInt32(Request["multicastttl"]);
                if (Request["maxtransratecheckbox"] == "1")
                {
                    scenarioInfo.ExecutionInfo.DetailOption.MaxTransRate = true;
                    string maxTransRateValue = Request["maxtransrate"];
                    scenarioInfo.ExecutionInfo.DetailOption.MaxTransRateValue = Convert.ToInt32(maxTransRateValue);
                }
                else
                {
                    scenarioInfo.ExecutionInfo.DetailOption.MaxTransRate = false;
                }
            }

            //appicattion

            List<string> appSelectFileNames = new List<string>();
            if (!string.IsNullOrEmpty(Request["appSelected"]))
            {
                appSelectFileNames = new List<string>(CommonUtility.StringSplit(Request["appSelected"]));
            }
            scenarioInfo.ApInfo.ApplicationSelect = appSelectFileNames;

            // The application timing and mode are always copied from the hotfix values set above.
            // They are never read from separate form fields.
            scenarioInfo.ApInfo.UpdateAtOnce = scenarioInfo.HotfixInfo.UpdateAtOnce;
            scenarioInfo.ApInfo.Mode = scenarioInfo.HotfixInfo.Mode;
            logger.DebugFormat("Exit : {0}.SetUpdatAndAppTab", GetType().Name);
        }

        /// <summary>
        /// Writes the backup/restore tab only when "SetSelectBackupRestoreAllowed" is "1".
        /// Otherwise it just marks the feature off and leaves every stored backup field as it was.
        /// "0" is a simple backup, "1" a simple restore, and "2" an incremental backup. Restore and
        /// incremental clear the settings of the other tabs. An unknown value is logged but still
        /// marks the feature on.
        /// </summary>
        private void SetBackupRestoreTab()
        {
            logger.DebugFormat("Enter : {0}.SetBackupRestoreTab", GetType().Name);
            if (Request["SetSelectBackupRestoreAllowed"] == "1")
            {
                switch (Request["selectbackuprestore"])
                {
                    case "0":
                        scenarioInfo.BackupInfo.SelectBackup = ImageFileKind.SIMPLE_BACKUP;
                        // The stored path is absolute, carries the placeholder tokens and ends in
                        // ".lbr", as built by SetImageFileName.
                        scenarioInfo.BackupInfo.ImageFileName = SetImageFileName(Request["backupimagefile"]);
                        // "1" means a single disk. Any other value takes the multi-disk field, a
                        // comma-separated list that AddCurrentScenarioData later splits.
                        if (Request["singledisk"] == "1")
                        {
                            scenarioInfo.BackupInfo.DiskNumber = Request["disknumber"];
                        }
                        else
                        {
                            // マルチディスク指定
                            scenarioInfo.BackupInfo.DiskNumber = Request["multidisknumber"];
                        }
                        switch (Request["specifypartition"])
                        {
                            case "0":
                                scenarioInfo.BackupInfo.Partition = false;
                                break;
                            case "1":
                                scenarioInfo.BackupInfo.Partition = true;
                                scenarioInfo.BackupInfo.PartitionNumber = Convert.ToInt32(Request["partitionnumber"]);
                                break;
                            default :
                                logger.WarnFormat("{0}.SetBackupRestoreTab", GetType().Name);
                                break;
                        }
                        // A missing generation count converts to 0, and non-numeric text throws.
                        scenarioInfo.BackupInfo.StoresBackupFileNumber = Convert.ToInt32(Request["numberofbackupgenerations"]);
                        if (Request["createverifydatacheckbox"] == "1")
                        {
                            scenarioInfo.BackupInfo.VerifyLevel = VerifyKind.INSERT_VERIFY_DATA;
                        }
                        else
                        {
                            scenarioInfo.BackupInfo.VerifyLevel = VerifyKind.NOT_INSERT_VERIFY_DATA;
                        }
                        // The comment is written only for a backup. Restore and incremental leave
                        // the stored comment unchanged.
                        scenarioInfo.BackupInfo.Comment = Request["comment"];
                        break;
                    case "1":
                        scenarioInfo.BackupInfo.SelectBackup = ImageFileKind.SIMPLE_RESTORE;
                        scenarioInfo.BackupInfo.ImageFileName = SetImageFileName(Request["restoreimagefile"]);
                        if (Request["singledisk"] == "1")
                        {
                            scenarioInfo.BackupInfo.DiskNumber = Request["disknumber"];
                        }
                        else
                        {
                            // マルチディスク指定
                            scenarioInfo.BackupInfo.DiskNumber = Request["multidisknumber"];
                        }
                        switch (Request["specifypartition"])
                        {
                            case "0":
                                scenarioInfo.BackupInfo.Partition = false;
                                break;
                            case "1":
                                scenarioInfo.BackupInfo.Partition = true;
                                scenarioInfo.BackupInfo.PartitionNumber = Convert.ToInt32(Request["partitionnumber"]);
                                break;
                            default :
                                logger.WarnFormat("{0}.SetBackupRestoreTab", GetType().Name); 
                                break;
                        }
                        // As in the update tab, the restore mode is rebuilt on each submit, and
                        // "0" in the unicast checkbox means multicast.
                        scenarioInfo.BackupInfo.Mode = 0;

                        // マルチキャストを利用する
                        if (Request["transuseunicastcheckbox_restore"] == "0")
                        {
                            scenarioInfo.BackupInfo.Mode |= Convert.ToInt32(ScenarioMode.MULTICAST_SEESION);
                        }
                        else
                        {
                            // 受信最大台数
                            string maxTargets = Request["maxtargets_restore"];
                            // マルチキャスト待ち最大時間
                            string maxWaitTime = Request["maxwaittime_restore"];

                            // Unlike the update tab, an empty field here stores 0 explicitly
                            // instead of keeping a previous value.
                            if (string.IsNullOrEmpty(maxTargets))
                            {
                                scenarioInfo.BackupInfo.TargetMaxNumber = 0;
                            }
                            else
                            {
                                scenarioInfo.BackupInfo.TargetMaxNumber = Convert.ToInt32(maxTargets);
                            }
                            if (string.IsNullOrEmpty(maxWaitTime))
                            {
                                scenarioInfo.BackupInfo.WaitMaxTime = 0;
                            }
                            else
                            {
                                scenarioInfo.BackupInfo.WaitMaxTime = Convert.ToInt32(maxWaitTime);
                            }

                            scenarioInfo.ExecutionInfo.DetailOption.BackResIPAddress = Request["restoreipaddress_upappipaddress"];
                            scenarioInfo.ExecutionInfo.DetailOption.TTL = Convert.ToInt32(Request["multicastttl_restore"]);

                            if (Request["maxtransrate_restorecheckbox"] == "1")
                            {
                                scenarioInfo.ExecutionInfo.DetailOption.MaxTransRate = true;
                                string maxTransRateValue = Request["maxtransrate_restore"];
                                scenarioInfo.ExecutionInfo.DetailOption.MaxTransRateValue = Convert.ToInt32(maxTransRateValue);
                            }
                            else
                            {
                                scenarioInfo.ExecutionInfo.DetailOption.MaxTransRate = false;
                            }
                        }
                        // A restore replaces the disk contents, so the OS, parameter file, hotfix
                        // and application settings are cleared. The hardware image selection is
                        // kept.
                        scenarioInfo.OsInfo.OSSelect = string.Empty;
                        scenarioInfo.OsInfo.SetParameterFile = false;
                        scenarioInfo.HotfixInfo.HotfixSelect.Clear();
                        scenarioInfo.ApInfo.ApplicationSelect.Clear();
                        break;
                    case "2":
                        scenarioInfo.BackupInfo.SelectBackup = ImageFileKind.INCREMENTAL_BACKUP;
                        // An incremental backup also clears the hardware image selection, and it
                        // sets no image file name.
                        scenarioInfo.HwInfo.ImageFileSelect.Clear();
                        scenarioInfo.OsInfo.OSSelect = string.Empty;
                        scenarioInfo.OsInfo.SetParameterFile = false;
                        scenarioInfo.HotfixInfo.HotfixSelect.Clear();
                        scenarioInfo.ApInfo.ApplicationSelect.Clear();
                        break;
                    default :
                        logger.WarnFormat("{0}.SetBackupRestoreTab", GetType().Name); 
                        break;
                }
                scenarioInfo.BackupInfo.SelectBackupRestore = true;
            }
            else
            {
                scenarioInfo.BackupInfo.SelectBackupRestore = false;
            }
            logger.DebugFormat("Exit : {0}.SetBackupRestoreTab", GetType().Name);
        }

        /// <summary>
        /// Builds the stored image path. It first makes the path absolute through
        /// FileInfo.FullName, so a relative name resolves against the process's current directory,
        /// and on failure it logs and keeps the raw text. It then inserts the checked placeholder
        /// tokens before the extension, always in the order COMPNAME, MAC, UUID. For example,
        /// "D:\b\img.LBR" with mac=1 and uuid=1 gives "D:\b\img_|MAC|_|UUID|.LBR", keeping the
        /// original case of the extension. A name without ".lbr" gets ".lbr" appended.
        /// </summary>
        private string SetImageFileName(string fileName)
        {
            try
            {
                FileInfo f = new FileInfo(fileName);
                fileName = f.FullName;
            }
            catch (Exception e)
            {
                logger.WarnFormat("{0}.Execute : failed to get imageFileName({1}).\n{2}", GetType().Name, fileName, e);
            }

            string ext = ".lbr";
            string name = fileName;
            // The match ignores case, so the extension actually typed is kept instead of the
            // lower-case default.
            if (fileName.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
            {
                int index = fileName.Length - ext.Length;
                name = fileName.Substring(0, index);
                ext = fileName.Substring(index);
            }
            if (Request["computername"] == "1")
            {
                name += "_|COMPNAME|";
            }
            if (Request["mac"] == "1")
            {
                name += "_|MAC|";
            }
            if (Request["uuid"] == "1")
            {
                name += "_|UUID|";
            }
            name += ext;
            return name;
        }

        /// <summary>
        /// Writes the option tab. The two checkboxes and the hide-partition checkbox become true
        /// only for "1" and false otherwise. Compression is true for "0" and false for "1", and any
        /// other value leaves the stored setting unchanged and logs a warning.
        /// </summary>
        private void SetOptionTab()
        {
            logger.DebugFormat("Enter : {0}.SetOptionTab", GetType().Name);
            // リブートを強制的に行なう
            if (Request["forecerebootbeforeexecheckbox"] == "1")
            {
                scenarioInfo.ExecutionInfo.Reboot = true;
            }
            else
            {
                scenarioInfo.ExecutionInfo.Reboot = false;
            }
            // 電源を切る
            if (Request["turnoffafterexecheckbox"] == "1")
            {
                scenarioInfo.ExecutionInfo.Shutdown = true;
            }
            else
            {
                scenarioInfo.ExecutionInfo.Shutdown = false;
            }
            switch (Request["selectcompressdata"])
            {
                case "0":
                    scenarioInfo.ExecutionInfo.DetailOption.CompressionData = true;
                    break;
                case "1":
                    scenarioInfo.ExecutionInfo.DetailOption.CompressionData = false;
                    break;
                default :
                    logger.WarnFormat("{0}.SetOptionTab", GetType().Name);
                    break;
            }
            if (Request["hidepartitioncheckbox"] == "1")
            {
                scenarioInfo.ExecutionInfo.DetailOption.HidePartition = true;
            }
            else
            {
                scenarioInfo.ExecutionInfo.DetailOption.HidePartition = false;
            }
            logger.DebugFormat("Exit : {0}.SetOptionTab", GetType().Name);
        }
        #endregion

        /// <summary>
        /// Returns true when the API lists at least one computer name for the scenario, and false
        /// for an empty array.
        /// </summary>
        private bool AssignedComputer(string scenarioName)
        {
            logger.DebugFormat("Enter : {0}.AssignedComputer", GetType().Name);
            string[] computerNames = DpmAPIManager.GetAPI(Session.SessionID).Execute.GetComputerNameFromScenario(scenarioName);
            bool hasAssignedComputer = false;
            if (computerNames.Length > 0)
            {
                hasAssignedComputer = true;
            }
            logger.DebugFormat("Exit : {0}.AssignedComputer", GetType().Name);
            return hasAssignedComputer;
        }

        /// <summary>
        /// Builds the name for a copy. If the name ends in "_" followed by a timestamp that parses,
        /// that suffix is removed. Otherwise the name is cut to 38 characters. Then "_" and the
        /// current time in "yyyy-MM-dd HH-mm-ss" format are appended, so copying a copy replaces
        /// its suffix instead of stacking another one.
        /// </summary>
        private string GetCopyOfScenarioName(string name)
        {
            logger.DebugFormat("Enter : {0}.GetCopyOfScenarioName", GetType().Name);
            string actualName = string.Empty;
            int lastIndexOf_ = name.LastIndexOf('_');

            if (lastIndexOf_ != -1 &&
                lastIndexOf_ != name.Length)
            {
                try
                {
                    // Trace for "Base_yyyy-MM-dd HH-mm-ss": the underscore is at index 4.
                    // Substring(5, 11) is the date part plus its trailing space, Substring(16) is
                    // "HH-mm-ss", which becomes "HH:mm:ss", and the two are joined for parsing. If
                    // they parse, the result is "Base".
                    string time = name.Substring(lastIndexOf_ + 12).Replace("-", ":");
                    DateTime dateTime = DateTime.Parse(name.Substring(lastIndexOf_ + 1, 11) + time);
                    actualName = name.Substring(0, lastIndexOf_);// コピー対象のシナリオ名が「_yyyy-MM-dd HH-mm-ss」で終わっているので、それを削除
                }
                catch
                {
                    // Reached when the text after the underscore is too short or does not parse,
                    // for example when the underscore is the last character. Such names are only
                    // cut to 38 characters.
                    if (name.Length > 38)
                    {
                        actualName = name.Substring(0, 38);
                    }
                    else
                    {
                        actualName = name;
                    }
                }
            }
            else if (name.Length > 38)
            {
                actualName = name.Substring(0, 38);
            }
            else
            {
                actualName = name;
            }
            // The appended suffix is always 20 characters, so a truncated base of 38 characters
            // gives a 58-character copy name. A base left after stripping a timestamp is not
            // truncated.
            string copyName = actualName + "_" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
            logger.DebugFormat("Exit : {0}.GetCopyOfScenarioName", GetType().Name);
            return copyName;
        }

        /// <summary>
        /// Table model for the update and application tables. Column 0 shows the item name and
        /// column 1 its localized type, looked up by index in tableColList.
        /// </summary>
        private class SHATableModel : SSCTableModel
        {
            private static string[] tableColList = new string[] { COL_NAME, COL_TYPE };
            private const string COL_NAME = "Name";
            private const string COL_TYPE = "Type";

            public SHATableModel(int columnCount)
                : base(columnCount)
            { }


            /// <summary>
            /// Builds the cell for one item and one column, converting the object to SHATableItem.
            /// A column name that is not listed returns an empty cell.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                SHATableItem p = obj as SHATableItem;
                string colName = tableColList[column];
                switch (colName)
                {
                    case COL_NAME:
                        cell = SSCTableCell.CreateTextCell(p.Name);
                        break;
                    case COL_TYPE:
                        cell = SSCTableCell.CreateTextCell(GetSHAItemTypeString(p.Type));
                        break;
                    default :
                        Resource_Scenario_Action_ScenarioSettingAction.logger.DebugFormat("Exit : {0}.ConvertToCell", GetType().Name);;
                        break;
                }
                return cell;
            }

            /// <summary>
            /// Maps the item type to its display text. A type not listed in the switch returns an
            /// empty string.
            /// </summary>
            private string GetSHAItemTypeString(SHAType type)
            {
                string typeStr = string.Empty;
                switch (type)
                {
                    case SHAType.Service:
                        typeStr = Resources.Messages.Text_PackageType_SP;
                        break;
                    case SHAType.Hotfix:
                        typeStr = Resources.Messages.Text_SPHotfixLinuxPatch;
                        break;
                    case SHAType.Application:
                        typeStr = Resources.Messages.Text_PackageType_Application;
                        break;
                }
                return typeStr;
            }
        }

        /// <summary>
        /// One row of the update and application tables. A new item has an empty name and the
        /// Hotfix type.
        /// </summary>
        private class SHATableItem
        {
            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }

            public SHAType Type
            {
                get
                {
                    return type;
                }
                set
                {
                    type = value;
                }
            }

            private string name = string.Empty;
            private SHAType type = SHAType.Hotfix;
        }

        /// <summary>
        /// The item builders in this class create only Hotfix and Application items. Service
        /// appears only in the text mapping of the table model.
        /// </summary>
        private enum SHAType
        {
            Service,
            Hotfix,
            Application
        }

        /// <summary>
        /// Wraps the items in a two-column table view, with row ids from SetSHATableRowId in the
        /// same order as the items. The width array has one more entry than the title list and is
        /// passed to the check-box head row helper.
        /// </summary>
        private SSCTableView GetSHATableView(List<SHATableItem> shaTableItems)
        {
            SSCTableView tableView = new SSCTableView();
            SHATableModel tableModel = new SHATableModel(2);
            tableModel.SetObjects(shaTableItems.ToArray(), SetSHATableRowId(shaTableItems));
            string[] headCellTitles = new string[] { 
                Resources.Messages.Text_Name,
                Resources.Messages.Text_Type
            };
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(headCellTitles, new string[] { "5%", "60%", "35%" });
            tableView = DPMUtility.CreateSSCTableView(tableModel, shaTableItems.Count);
            return tableView;
        }

        /// <summary>
        /// Lists the selected hotfixes first and then the selected applications, each in stored
        /// order. A null or empty list adds nothing.
        /// </summary>
        private List<SHATableItem> GetSHATableItems(IHotfixInfo hotfixInfo, IAPInfo apInfo)
        {
            List<SHATableItem> sHATableItems = new List<SHATableItem>();
            if (hotfixInfo != null && hotfixInfo.HotfixSelect != null && hotfixInfo.HotfixSelect.Count > 0)
            {
                foreach (string value in hotfixInfo.HotfixSelect)
                {
                    sHATableItems.Add(new SHATableItem() { Name = value, Type = SHAType.Hotfix });
                }
            }

            if (apInfo != null && apInfo.ApplicationSelect != null && apInfo.ApplicationSelect.Count > 0)
            {
                foreach (string value in apInfo.ApplicationSelect)
                {
                    sHATableItems.Add(new SHATableItem() { Name = value, Type = SHAType.Application });
                }
            }
            return sHATableItems;
        }

        /// <summary>
        /// Lists the available items that are not yet selected. For example, Hotfix [a, b, c] with
        /// HotfixSelect [b] gives a and c. A side is skipped entirely when its selection list is
        /// null.
        /// </summary>
        private List<SHATableItem> GetAddSHATableItems(IHotfixInfo hotfixInfo, IAPInfo apInfo)
        {
            List<SHATableItem> sHATableItems = new List<SHATableItem>();

            if (hotfixInfo != null && hotfixInfo.Hotfix != null && hotfixInfo.Hotfix.Count > 0 && hotfixInfo.HotfixSelect != null)
            {
                foreach (string value in hotfixInfo.Hotfix)
                {
                    if (!hotfixInfo.HotfixSelect.Contains(value))
                    {
                        sHATableItems.Add(new SHATableItem() { Name = value, Type = SHAType.Hotfix });
                    }
                }
            }

            if (apInfo != null && apInfo.ApplicationName != null && apInfo.ApplicationName.Count > 0 && apInfo.ApplicationSelect != null)
            {
                foreach (string value in apInfo.ApplicationName)
                {
                    if (!apInfo.ApplicationSelect.Contains(value))
                    {
                        sHATableItems.Add(new SHATableItem() { Name = value, Type = SHAType.Application });
                    }
                }
            }
            return sHATableItems;
        }

        /// <summary>
        /// Gives each row an id made of the type string, "_" and the name, in item order. The type
        /// prefix keeps a hotfix and an application with the same name apart.
        /// </summary>
        private string[] SetSHATableRowId(List<SHATableItem> shaTableItems)
        {
            List<string> shaIdList = new List<string>();
            foreach (SHATableItem item in shaTableItems)
            {
                shaIdList.Add(string.Format("{0}_{1}", CommonUtility.ConvertEnumTypeToString(item.Type), item.Name));
            }
            return shaIdList.ToArray();
        }
        /// <summary>
        /// Holds the scenario being shown or saved during one request. Initialize and Execute
        /// replace it in most branches, and the tab setters write into it.
        /// </summary>
        private IScenarioInfo scenarioInfo = new ScenarioInfo();
        /// <summary>
        /// Collects every value for the JSON response of one request. Hashtable.Add throws on a
        /// repeated key, so each key may be added only once per request.
        /// </summary>
        private Hashtable dataSerializer = new Hashtable();
        /// <summary>
        /// Shared by all instances, and also used directly by the nested table model.
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;
    }
}
