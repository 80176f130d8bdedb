/*
 * Answers browser requests for one backup or restore scenario by switching on the "action" request
 * parameter: it can start the scenario, stop it, refresh it, or build the first screen. Every
 * handled action ends in ResponseScenarioProgressInfo. That method fetches the scenario's progress
 * once and turns it into table models for the settings, the target computer and the assignment
 * list. It then writes a single JSON object to the response. The assignment list's build method is
 * also registered under a table id, so later paging and sort requests rebuild that table from the
 * same saved scenario name, UUID and MAC address. The nested table models each convert one kind of
 * object into rows or cells for the client tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;

using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Caltetix.Dpm;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_Action_BackupRestoreExeListAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Static and shared by every request; the nested BRExecListTableModel also writes its
        /// warning through this logger.
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Page class name, inserted into every Enter, Exit and warning log line so entries from
        /// this page can be told apart.
        /// </summary>
        private static readonly string pageName = typeof(Resource_View_Action_BackupRestoreExeListAction).Name;

        /// <summary>
        /// ページ初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Logs entry, dumps the raw request, then dispatches. Each handled action writes
            // exactly one JSON object through ResponseScenarioProgressInfo.
            logger.InfoFormat(@"Enter : {0} :: Page_Load", pageName);
            //ダンプログ出力
            DPMUtility.DumpHttpReuest(Request, logger);
            
            //画面の初期表示
            switch (Request["action"])
            {
                // 画面初期表示
                case "show":
                    // First display: adds breadcrumb, refresh settings and menus on top of the
                    // progress data that every other action also returns.
                    PageInit();
                    break;
                //遷移先
                case "StartScenario":
                    // Starts the scenario and replies with its progress in the same request. If
                    // the start call throws, no JSON is written.
                    StartScenario();
                    break;
                case "StopScenario":
                    StopScenario();
                    break;
                //画面起動中Refresh
                case "autorefresh":
                // Both refresh kinds pass an empty table, so the reply has only progress keys and
                // no "nodepath", "from" or menu keys from PageInit.
                case "refresh":
                    ResponseScenarioProgressInfo(new Hashtable(), Request["scenarioName"]);
                    break;
                // Requestパラメータに不備がある
                default:
                    // An unknown or missing action writes nothing to the response and only logs a
                    // warning; a null action is logged as the text "null".
                    logger.WarnFormat(@"Request[""action""] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }
            logger.InfoFormat(@"Exit : {0} :: Page_Load", pageName);
        }

        #region 画面表示処理

        /// <summary>
        /// Builds the data needed only on first display, then hands the same Hashtable on so the
        /// progress keys are added to it before serialization.
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat(@"Enter : {0} :: PageInit", pageName);

            // Each key added here becomes a property of the JSON object written at the end of
            // ResponseScenarioProgressInfo. Adding a key that is already present would make
            // Hashtable.Add throw.
            Hashtable serializerData = new Hashtable();

            // ノードパス作成し、ノードパスをセットする
            string title = Resources.Message.DPM.Global.Title_BackupRestoreExeList;
            // Without "from", the breadcrumb hangs under the tree node in "id". With it, the
            // breadcrumb runs through the computer's detail page first, and "from" tells the
            // client which of the two forms it got.
            if (string.IsNullOrEmpty(Request["from"]))
            {
                SSCMenu uri = DPMUtility.GetNodepath(Request["id"], title, "javascript:void(0);");
                serializerData.Add("nodepath", uri);
                serializerData.Add("from", false);
            }
            else
            {
                string computerID = Request["extensionData"];
                if (string.IsNullOrEmpty(computerID))
                {
                    // When opened from a computer, that computer's id is required; an empty one
                    // throws before anything is written to the response.
                    logger.Error("computerID is null");
                    throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                }
                // Looks the computer up by its id without querying power state. The result gives
                // the display name and the key used to link back to its detail page.
                IComputerInfo computerInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(new ComputerIdentifier(computerID), GetPowerStatusKind.None, false);
                // The selection key is the UUID and primary MAC joined by a colon, e.g. UUID "A1"
                // and MAC "00-11" give "A1:00-11".
                string selectUrl = computerInfo.MachineInfo.UUID + ":" + computerInfo.MachineInfo.PrimaryMACAddress.MacValue;
                string actionName = DPMUtility.GetActinSelectedUrl(computerInfo.MachineInfo.ComputerName, Request["parentID"], selectUrl,
                                                    "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");
                // Breadcrumb order is parent node, then the computer (linking to its detail page),
                // then this page's title, which is a dead link.
                SSCMenu parentNodepath = DPMUtility.GetNodepath(Request["parentID"], ComputerUtility.GetComputerDisplayName(computerInfo), actionName, title, "javascript:void(0);");
                
                serializerData.Add("nodepath", parentNodepath);
                serializerData.Add("from", true);
            }

            EnvironmentInfo envInfo = DpmAPIManager.GetAPI(Session.SessionID).Environment;
            // Update flag and interval come from the environment settings and are passed to the
            // client unchanged.
            serializerData.Add("Update", envInfo.Update);
            serializerData.Add("UpdateInterval", envInfo.UpdateInterval);
            SSCMenu menu = DPMUtility.CreateDisplayCountCombBox("displayCountCombBox");
            serializerData.Add("DisplayCountCombBox", menu);

            // The configuration menu is built from the custom configuration filtered by the
            // current license value.
            SSCMenu confMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "BackupRestoreExeList", "Configuration"
                    , CurrentLicenseValue, Resources.Messages.ResourceManager);
            serializerData.Add("ConfigurationMenu", confMenu);

            // Adds the progress tables and writes the response; PageInit itself writes nothing.
            ResponseScenarioProgressInfo(serializerData, Request["scenarioName"]);

            logger.DebugFormat(@"Exit : {0} :: PageInit", pageName);
        }

        #region action=StartScenario:シナリオ開始

        private void StartScenario()
        {
            logger.DebugFormat(@"Enter : {0} :: StartScenario", pageName);

            Hashtable serializerData = new Hashtable();
            string scenarioName = Request["scenarioName"];
            // Starts the named scenario before progress is read back, so the reply already
            // reflects the start request.
            DpmAPIManager.GetAPI(Session.SessionID).Execute.StartScenarioForBackupRestore(scenarioName);
            ResponseScenarioProgressInfo(serializerData, scenarioName);
            logger.DebugFormat(@"Exit : {0} :: StartScenario", pageName);
        }

        #endregion

        #region action=StopScenario:シナリオ停止

        private void StopScenario()
        {
            logger.DebugFormat(@"Enter : {0} :: StopScenario", pageName);
            Hashtable serializerData = new Hashtable();
            string scenarioName = Request["scenarioName"];
            // Same pattern as StartScenario: stop first, then return the progress as it stands
            // after the stop call.
            DpmAPIManager.GetAPI(Session.SessionID).Execute.StopScenarioForBackupRestore(scenarioName);
            ResponseScenarioProgressInfo(serializerData, scenarioName);
            logger.DebugFormat(@"Exit : {0} :: StopScenario", pageName);
        }

        #endregion

        /// <summary>
        /// Fetches progress once through the table delegate, which hands back the fetched
        /// BackupRestoreInfo by ref. That one object then feeds the scenario type, settings table,
        /// multicast table and popup menu state. Finally all keys are serialized into one JSON
        /// response.
        /// </summary>
        private void ResponseScenarioProgressInfo(Hashtable serializerData, string scenarioName)
        {
            logger.DebugFormat(@"Enter : {0} :: ResponseScenarioProgressInfo", pageName);

            BackupRestoreInfo BRInfo = null;
            string tableId = "backuprestorelisttable";
            // Starting view: default row count, page 1, sort column 0, ascending.
            TableParameters paras = new TableParameters(tableId, DPMUtility.GetDefaultDisplayCount(), 1, 0 , true);
            TableMultiPageSortDelegate brInfoTableDelegate = CreateBrInfoTableViewDelegate;
            // Registers the delegate and its parameters (scenario name, UUID, MAC, in that order)
            // under the table id. This must come before the call below, because the delegate reads
            // those parameters back from the saved store rather than taking them as arguments.
            DPMUtility.SaveTableViewHandler(tableId,brInfoTableDelegate, new string[] { scenarioName, Request["uuid"], Request["macaddress"] });
            // Calls the ref overload directly so the progress fetched for the list table is also
            // available here, without a second API call.
            SSCTableView brInfoTableView = CreateBrInfoTableViewDelegate(TableViewOperation.Init, tableId, paras.MaxRows, paras.CurrentPage, paras.SortColumn, paras.IsAsc, ref BRInfo);
            if (BRInfo == null)
            {
                BRInfo = new BackupRestoreInfo();
            }
            // The client receives the scenario type as an integer under the key "brscenarotype",
            // spelled as the client reads it.
            serializerData.Add("brscenarotype", (int)BRInfo.ScenarioStatusInfos.ScenarioType);
            //backup / restore 実行設定
            BRExecuteSettingInfoTableModel brSettingInfoModel = new BRExecuteSettingInfoTableModel(this, scenarioName);
            brSettingInfoModel.SetObject(BRInfo);
            SSCObjectTableView brSettingInfoTable = new SSCObjectTableView();
            brSettingInfoTable.tableModel = brSettingInfoModel;

            serializerData.Add("brsettingtable", brSettingInfoTable);

            string macaddress = Request["macaddress"];
            string uuid = Request["uuid"];
            IComputerInfo computerInfo = null;
            // The computer is looked up only when a UUID or a MAC address was sent. Otherwise, or
            // if the lookup returns null, a new ComputerInfo is used so the table is still built
            // with one entry.
            if (!string.IsNullOrEmpty(macaddress) || !string.IsNullOrEmpty(uuid))
            {
                computerInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(new ComputerIdentifier(uuid, macaddress), GetPowerStatusKind.None, false);
            }
            if (computerInfo == null)
            {
                computerInfo = new ComputerInfo();
            }
            ComputerInfoTableModel computerInfoBasicInfoModel = new ComputerInfoTableModel();
            computerInfoBasicInfoModel.SetObjects(new IComputerInfo[] { computerInfo });
            // Header labels follow the same order as ComputerInfoTableModel's columns: name, IP,
            // MAC, group.
            computerInfoBasicInfoModel.head = DPMUtility.CreateTableHeadRow(
                new string[]
                {
                    Resources.Messages.Text_MachineName,
                    Resources.Messages.Text_IPAddress,
                    Resources.Messages.Text_MACAddress,
                    Resources.Messages.Text_GroupName
                }
                );
            SSCTableView computerInfoList = CommonUtility.CreateSSCTableView(computerInfoBasicInfoModel);

            serializerData.Add("computerinfotable", computerInfoList);

            // バックアップ結果表示(マルチキャスト配布) シナリオタイプ=Restore(マルチキャスト配布)の場合に絞り込みを行う
            if (BRScenarioType.RestoreMulticastDistribution == BRInfo.ScenarioStatusInfos.ScenarioType)
            {
                // The assignment list, multicast progress and popup menu are sent only for
                // multicast restore. For other types the list table is built and its handler
                // saved, but the table is not included in the reply.
                serializerData.Add("backuprestorelisttable", brInfoTableView);
                // マルチキャスト配布実行進捗
                MulticastExecuteProgressTableModel mulExecProgressTableModel = new MulticastExecuteProgressTableModel(this);
                mulExecProgressTableModel.SetObject(BRInfo);
                SSCObjectTableView mulExecProgressTable = new SSCObjectTableView();
                mulExecProgressTable.tableModel = mulExecProgressTableModel;
                serializerData.Add("multicastexecprogresstable", mulExecProgressTable);

                // Pop up
                SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "BackupRestoreExeList", "BackupRestorePopMenu", 
                    CurrentLicenseValue, Resources.Messages.ResourceManager);
                // Check authority level
                if (LogOnManager.AccountType == Authoritykind.Normal || LogOnManager.AccountType == Authoritykind.Manage)
                {
                    // Disable menu by progress status of scenario
                    switch (BRInfo.ScenarioStatusInfos.Button)
                    {
                        // Menu state only changes for Normal and Manage accounts; other account
                        // types get the menu as the license configured it. Button 0 disables the
                        // first and second items, 1 disables only the first, 2 disables only the
                        // second, and any other value leaves both enabled.
                        case 0:
                            SetMenuItemDisable(menu, 0);
                            SetMenuItemDisable(menu, 1);
                            break;
                        case 1:
                            SetMenuItemDisable(menu, 0);
                            break;
                        case 2:
                            SetMenuItemDisable(menu, 1);
                            break;
                        default:
                            break;
                    }
                }
                serializerData.Add("BackupRestorePopMenu", menu);
            }
            // The single write of the response. Everything gathered above goes out as one JSON
            // object, so nothing else may write to Response in these paths.
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat(@"Exit : {0} :: ResponseScenarioProgressInfo", pageName);
        }
        #endregion

        #region テーブルヘッダセルを作成するデリゲート

        /// <summary>
        /// ScenarioStatuseInfoからテーブルビューを作成するデリゲート
        /// </summary>
        /// <param name="tableViewOperation">操作タイプ</param>
        /// <param name="tableViewId">作成するSSCTableView</param>
        /// <param name="maxRows">表示最大行数</param>
        /// <param name="currentPage">表示するページ</param>
        /// <param name="sortColumn">ソートするキー</param>
        /// <param name="isAsc">昇順、降順</param>
        /// <returns>テーブルビュー</returns>
        private SSCTableView CreateBrInfoTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId,
                                                                int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            // Overload with the TableMultiPageSortDelegate signature, used for later paging and
            // sort requests; it discards the fetched BackupRestoreInfo and returns only the table.
            BackupRestoreInfo BRInfo = null;
            return CreateBrInfoTableViewDelegate(tableViewOperation, tableViewId, maxRows, currentPage, sortColumn, isAsc, ref BRInfo);
        }
        /// <summary>
        /// ScenarioStatuseInfoからテーブルビューを作成するデリゲート
        /// </summary>
        /// <param name="tableViewOperation">操作タイプ</param>
        /// <param name="tableViewId">作成するSSCTableView</param>
        /// <param name="maxRows">表示最大行数</param>
        /// <param name="currentPage">表示するページ</param>
        /// <param name="sortColumn">ソートするキー</param>
        /// <param name="isAsc">昇順、降順</param>
        /// <param name="BRInfo">getしたScenarioStatuseInfoを返却するためのパラメータ</param>
        /// <returns>テーブルビュー</returns>
        private SSCTableView CreateBrInfoTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId,
                                                                int maxRows, int currentPage, int sortColumn, bool isAsc, ref BackupRestoreInfo BRInfo)
        {
            // Reads the scenario parameters saved by SaveTableViewHandler, fetches one page of
            // assignment data, builds and stores the table view, and returns the fetched info to
            // the caller by ref.
            logger.DebugFormat(@"Enter : {0} :: CreateBrInfoTableViewDelegate", pageName);

            //Asc、Desc制御をするOrderbyパラメータを取る
            int[] reverse = { 2, 3, 1, 7 };
            // The sort key sent to the API is worked out by DPMUtility from this array, the column
            // index and the direction.
            int sortKey = DPMUtility.GetCurrentColumnSortKey(reverse, sortColumn, isAsc);
            int requestStartNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);
            // Array saved by ResponseScenarioProgressInfo: element 0 is the scenario name, 1 the
            // UUID, 2 the MAC address.
            string[] pageParamArray = DPMUtility.GetTableViewParameters(tableViewId) as string[];
            // ビューから呼び出された時.
            if (!string.IsNullOrEmpty(pageParamArray[0]))
            {
                //Backup/Restore実行一覧、実行設定情報、実行一覧情報を取得する
                BRInfo = DpmAPIManager.GetAPI(Session.SessionID).Execute.GetBackupRestoreProgressInfo(
                    pageParamArray[0],
                    pageParamArray[1],
                    pageParamArray[2],
                    sortKey, maxRows, requestStartNumber);
            }
            // With an empty scenario name no API call is made. An empty BackupRestoreInfo then
            // yields a table with zero rows, and the caller still receives a non-null object.
            if (BRInfo == null)
            {
                BRInfo = new BackupRestoreInfo();
            }
            // Four columns, matching the four header labels below.
            BRExecListTableModel brExecListModel = new BRExecListTableModel(4);
            brExecListModel.SetObjects(BRInfo.AssignmentMachines);
            // Sorts the returned page locally by the same column and direction that were used for
            // the server-side sort key.
            brExecListModel.Sort(sortColumn, isAsc);
            brExecListModel.head = DPMUtility.CreateTableHeadRow(
                new string[]{
                    Resources.Messages.Text_MachineName,
                    Resources.Messages.Text_MACAddress,
                    Resources.Messages.Text_GroupName,
                    Resources.Messages.Text_RunStatus
                }
                );
            // TotalCount from the API, not the number of rows returned, drives the page count;
            // e.g. 45 machines with 20 rows per page gives paging over all 45.
            SSCTableView tableview = DPMUtility.CreateSSCTableView(brExecListModel, maxRows, BRInfo.TotalCount, currentPage);
            // Stores the built view under its id so later table requests for this id can reach it.
            CommonUtility.SaveDetailTableView(tableview, tableViewId);
            logger.DebugFormat(@"Exit : {0} :: CreateBrInfoTableViewDelegate", pageName);
            return tableview;
        }

        /// <summary>
        /// Out-of-range indexes and a null menu are ignored, e.g. index 1 on a one-item menu
        /// changes nothing.
        /// </summary>
        private void SetMenuItemDisable(SSCMenu menu, int index)
        {
            if (menu != null && menu.GetItemCount() > index)
            {
                SSCMenuItem menuItem = menu.GetItem(index);
                menuItem.enable = false;
            }
        }

        #endregion

        #region ComputerInfoTableModel

        /// <summary>
        /// Computer基本情報を表示するテーブルのクラス
        /// </summary>
        private class ComputerInfoTableModel : SSCTableModel
        {
            #region const filed

            // 名前
            private const string COL_COMPUTERNAME = "Name";
            // IP
            private const string COL_IP = "IP";
            // MACAddres
            private const string COL_MAC = "MAC";
            //Group
            private const string COL_GROUP = "Group";
            //テーブル定義
            private static string[] tableColList = new String[] { COL_COMPUTERNAME, COL_IP, COL_MAC, COL_GROUP };

            #endregion カラム識別子


            #region contracutor
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ComputerInfoTableModel()
                : base(tableColList.Length) { ; }
            #endregion

            #region SSCTableModelメンバの実装


            /// <summary>
            /// オブジェクトの指定したカラムの値を返却する
            /// </summary>
            /// <param name="obj">対象オブジェクト</param>
            /// <param name="column">取得するカラム</param>
            /// <returns>値</returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Column index selects a name from tableColList. A null cell comes back when the
                // object is not an IComputerInfo or has no MachineInfo, which is the case for a
                // computer that was not found.
                SSCTableCell cell = null;
                IComputerInfo computerInfo = obj as IComputerInfo;//cast Object
                if (computerInfo != null && computerInfo.MachineInfo != null)
                {
                    switch (tableColList[column])
                    {
                        case COL_COMPUTERNAME:
                            // The name column uses ComputerUtility's display name rather than the
                            // raw machine name, the same name shown in the breadcrumb.
                            cell = SSCTableCell.CreateTextCell(ComputerUtility.GetComputerDisplayName(computerInfo));
                            break;
                        case COL_IP:
                            cell = SSCTableCell.CreateTextCell(computerInfo.MachineInfo.CommunicationIP);
                            break;
                        case COL_MAC:
                            // MAC column shows only the primary MAC address.
                            cell = SSCTableCell.CreateTextCell(computerInfo.MachineInfo.PrimaryMACAddress.MacValue);
                            break;
                        case COL_GROUP:
                            cell = SSCTableCell.CreateTextCell(computerInfo.MachineInfo.GroupName);
                            break;
                    }
                }
                return cell;
            }
            #endregion
        }
        #endregion
        #region BRExecuteSettingInfoTableModel
        /// <summary>
        /// バックアップ/リストア シナリオ実行情報.シナリオの実行状態,実行設定情報 を表示するテーブルのクラス
        /// asxファイルで使います。
        /// </summary>
        private class BRExecuteSettingInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// BackupRestoreExeList.aspx画面の表示変更
            /// シナリオによっては、表示する項目が異なります。
            /// </summary>
            private SSCPage sscPage;
            private string scenarioName;
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public BRExecuteSettingInfoTableModel(SSCPage sscPage,string scenarioName)
            {
                // The page is kept so each row label can be read from this page's local resources.
                this.sscPage = sscPage;
                this.scenarioName = scenarioName;
            }
            /// <summary>
            /// オブジェクトからテーブル行情報を返却する
            /// </summary>
            /// <param name="obj">変換元オブジェクト（BackupRestoreInfo型）</param>
            /// <returns>変換後オブジェクト</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // Rows in order: scenario name, kind, transfer disk and partition rows, progress,
                // start time, end or elapsed time, transfer size. An object that is not a
                // BackupRestoreInfo, or has no status, yields no rows.
                List<SSCTableRow> row = new List<SSCTableRow>();
                BackupRestoreInfo BRInfo = obj as BackupRestoreInfo;

                // 実行状態 テーブル
                if (BRInfo != null && BRInfo.ScenarioStatusInfos != null)
                {
                    //シナリオ名
                    row.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioName, BRInfo.ScenarioStatusInfos.ScenarioName));
                    row.Add(CreateScenarioTypeRow(BRInfo));

                    // プログレス状態
                    int progressStatus = BRInfo.ScenarioStatusInfos.Progress > 100 || BRInfo.ScenarioStatusInfos.Progress < 0 ? 0 : BRInfo.ScenarioStatusInfos.Progress;
                    //転送ディスク数の表示非表示 verify属性の追加
                    if (BRInfo.ScenarioStatusInfos.Verify == false)
                    {
                        // Progress outside 0 to 100 was forced to 0 above, e.g. 120 or -5 both
                        // show 0. Without verify, the disk row shows current over total, e.g. "1 /
                        // 3".
                        row.Add(DPMUtility.CreateKeyValueTableRow(this.sscPage.GetLocalResourceObject("Text_TransDiskNum") as string, string.Format("{0} / {1}", BRInfo.ScenarioStatusInfos.CurrentDiskNum, BRInfo.ScenarioStatusInfos.TotalDiskNum)));
                        // Partition number 0 means the whole disk is transferred: the partition
                        // row shows that text and the detail row shows only the disk label and
                        // disk number.
                        if (BRInfo.ScenarioStatusInfos.PartitionNumber == 0)
                        {
                            row.Add(DPMUtility.CreateKeyValueTableRow(this.sscPage.GetLocalResourceObject("Text_TransPartitionNum") as string, this.sscPage.GetLocalResourceObject("Text_DontSpecifyEntireDisk") as string));
                            row.Add(DPMUtility.CreateKeyValueTableRow(this.sscPage.GetLocalResourceObject("Text_TransPartitionNumdetail") as string, string.Format("{0}{1}", this.sscPage.GetLocalResourceObject("Text_Disk") as string, BRInfo.ScenarioStatusInfos.DiskNum)));
                        }
                        else
                        {
                            // Otherwise partitions show current over total, and the detail row
                            // reads disk label and number followed by partition label and number
                            // in parentheses, e.g. disk 1, partition 2 gives
                            // "<disk>1(<partition>2)".
                            row.Add(DPMUtility.CreateKeyValueTableRow(this.sscPage.GetLocalResourceObject("Text_TransPartitionNum") as string, string.Format("{0} / {1}", BRInfo.ScenarioStatusInfos.CurrentPartitionNum, BRInfo.ScenarioStatusInfos.TotalPartition)));
                            row.Add(DPMUtility.CreateKeyValueTableRow(this.sscPage.GetLocalResourceObject("Text_TransPartitionNumdetail") as string, string.Format("{0}{1}({2}{3})", this.sscPage.GetLocalResourceObject("Text_Disk") as string, BRInfo.ScenarioStatusInfos.DiskNum, this.sscPage.GetLocalResourceObject("Text_Partition") as string, BRInfo.ScenarioStatusInfos.PartitionNumber)));
                        }
                    }
                    else if (progressStatus != 100)
                    {
                        // During a verify that has not reached 100 percent, the disk row shows the
                        // verify text instead of counts; once it reaches 100 percent the value is
                        // empty.
                        row.Add(DPMUtility.CreateKeyValueTableRow(this.sscPage.GetLocalResourceObject("Text_TransDiskNum") as string, this.sscPage.GetLocalResourceObject("Text_TransVerify") as string));
                    }
                    else
                    {
                        row.Add(DPMUtility.CreateKeyValueTableRow(this.sscPage.GetLocalResourceObject("Text_TransDiskNum") as string, string.Empty));
                    }

                    // プログレス状態
                    row.Add(CreateProgressRow(progressStatus));

                    //開始終了時間
                    row.Add(DPMUtility.CreateKeyValueTableRow(this.sscPage.GetLocalResourceObject("Text_SnrStartingTime") as string, BRInfo.ScenarioStatusInfos.StartTimeScenario));
                    //実行中の場合は終了時間が表示されないため、「経過時間」に置き換える 
                    row.Add(DPMUtility.CreateKeyValueTableRow(progressStatus != 100 ? this.sscPage.GetLocalResourceObject("Text_ExecutionLapsedTime") as string : this.sscPage.GetLocalResourceObject("Text_SnrEndingTime") as string, BRInfo.ScenarioStatusInfos.EndTimeScenario));
                    //単位（MB,GB）の表示 Verify属性の追加　
                    if (BRInfo.ScenarioStatusInfos.Verify == false)
                    {
                        // The size unit is formatted into the label's own placeholder, and the
                        // value reads transferred over maximum, e.g. "300 / 1200".
                        row.Add(DPMUtility.CreateKeyValueTableRow(string.Format(this.sscPage.GetLocalResourceObject("Text_TransmissionSize") as string, BRInfo.ScenarioStatusInfos.SizeUnit), string.Format("{0} / {1}", BRInfo.ScenarioStatusInfos.TransferSize, BRInfo.ScenarioStatusInfos.TransferMaxSize)));
                    }
                    else
                    {
                        // A verify run shows the checked size over the checked maximum instead of
                        // transfer sizes.
                        row.Add(DPMUtility.CreateKeyValueTableRow(string.Format(this.sscPage.GetLocalResourceObject("Text_VerifyTransmissionSize") as string, BRInfo.ScenarioStatusInfos.SizeUnit), string.Format("{0} / {1}", BRInfo.ScenarioStatusInfos.CheckedSize, BRInfo.ScenarioStatusInfos.CheckedMaxSize)));
                    }
                }
                return row.ToArray();
            }

            /// <summary>
            /// 進捗状況を表示するセルを返却する
            /// </summary>
            /// <param name="progress">進捗状況</param>
            /// <returns>進捗状況セル</returns>
            private SSCTableRow CreateProgressRow(int progress)
            {
                // Label and progress bar each take half the row width; the value passed in is
                // already limited to 0 to 100 by ConvertToRows.
                List<SSCTableCell> cells = new List<SSCTableCell>();
                SSCTableCell keyCell = SSCTableCell.CreateTextCell(this.sscPage.GetLocalResourceObject("Text_ProgressStatus") as string);
                keyCell.width = "50%";
                cells.Add(keyCell);
                SSCTableCell valueCell = SSCTableCell.CreateProgressCell(progress);
                valueCell.width = "50%";
                cells.Add(valueCell);
                return CommonUtility.CreateSSCTableRow(cells);
            }
            private SSCTableRow CreateScenarioTypeRow(BackupRestoreInfo brInfo)
            {
                //リストアの場合、（backup / restore 実行設定）といったセルを表示する
                string scenarioType = string.Empty;
                // Types other than backup, multicast restore and unicast restore show the blank
                // value text.
                switch (brInfo.ScenarioStatusInfos.ScenarioType)
                {
                    case BRScenarioType.Backup:
                        scenarioType = Resources.Messages.Text_BRScenarioType_Backup;
                        break;
                    case BRScenarioType.RestoreMulticastDistribution:
                        scenarioType = Resources.Messages.Text_BRScenarioType_RestoreMulticast;
                        break;
                    case BRScenarioType.RestoreUnicast:
                        scenarioType = Resources.Messages.Text_BRScenarioType_RestoreUnicast;
                        break;
                    default:
                        scenarioType = Resources.Messages.Text_BlankValue;
                        break;
                }
                return DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Kind, scenarioType);
            }

        }
        #endregion
        #region MulticastExecuteProgressTableModel
        /// <summary>
        /// バックアップ/リストア シナリオ実行情報.マルチキャスト配布実行進捗 を表示するテーブルのクラス
        /// asxファイルで使います。
        /// </summary>
        private class MulticastExecuteProgressTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// BackupRestoreExeList.aspx画面の表示変更
            /// シナリオによっては、表示する項目が異なります。
            /// </summary>
            private SSCPage sscPage;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public MulticastExecuteProgressTableModel(SSCPage sscPage)
            {
                // The page is kept for reading this page's local resource label strings.
                this.sscPage = sscPage;
            }
            /// <summary>
            /// オブジェクトからテーブル行情報を返却する
            /// </summary>
            /// <param name="obj">変換元オブジェクト（BackupRestoreInfo型）</param>
            /// <returns>変換後オブジェクト</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // Three rows: starting target count, current target count and remaining time. A
                // starting count of 0 shows the no-condition text. A remaining time that is null,
                // empty or exactly "0" shows the same text.
                List<SSCTableRow> row = new List<SSCTableRow>();
                BackupRestoreInfo BRInfo = obj as BackupRestoreInfo;

                if (BRInfo != null && BRInfo.ScenarioStatusInfos != null)
                {
                    // 開始時配布台数
                    row.Add(DPMUtility.CreateKeyValueTableRow(
                        this.sscPage.GetLocalResourceObject("Text_StartTargetNum") as string,
                        (BRInfo.ScenarioStatusInfos.StartTargetNum == 0) ?
                        Resources.Messages.Text_NoCondition : BRInfo.ScenarioStatusInfos.StartTargetNum.ToString()));
                    // 現在配布台数
                    row.Add(DPMUtility.CreateKeyValueTableRow(
                        this.sscPage.GetLocalResourceObject("Text_NowTargetNum") as string,
                        BRInfo.ScenarioStatusInfos.NowTargetNum.ToString()));
                    // 残り時間
                    row.Add(DPMUtility.CreateKeyValueTableRow(
                        this.sscPage.GetLocalResourceObject("Text_RemainderTime") as string,
                        (string.IsNullOrEmpty(BRInfo.ScenarioStatusInfos.RemainderTime) || "0".Equals(BRInfo.ScenarioStatusInfos.RemainderTime)) ? 
                        Resources.Messages.Text_NoCondition : BRInfo.ScenarioStatusInfos.RemainderTime));

                }
                // An object that is not a BackupRestoreInfo, or has no status, yields an empty
                // array.
                return row.ToArray();
            }

            /// <summary>
            /// 進捗状況を表示するセルを返却する
            /// </summary>
            /// <param name="progress">進捗状況</param>
            /// <returns>進捗状況セル</returns>
            private SSCTableRow CreateProgressRow(int progress)
            {
                List<SSCTableCell> cells = new List<SSCTableCell>();
                SSCTableCell keyCell = SSCTableCell.CreateTextCell(this.sscPage.GetLocalResourceObject("Text_ProgressStatus") as string);
                keyCell.width = "50%";
                cells.Add(keyCell);
                SSCTableCell valueCell = SSCTableCell.CreateProgressCell(progress);
                valueCell.width = "50%";
                cells.Add(valueCell);
                return CommonUtility.CreateSSCTableRow(cells);
            }

            private SSCTableRow CreateScenarioTypeRow(BackupRestoreInfo brInfo)
            {
                //リストアの場合、（backup / restore 実行設定）といったセルを表示する
                string scenarioType = string.Empty;
                switch (brInfo.ScenarioStatusInfos.ScenarioType)
                {
                    case BRScenarioType.Backup:
                        scenarioType = Resources.Messages.Text_BRScenarioType_Backup;
                        break;
                    case BRScenarioType.RestoreMulticastDistribution:
                        scenarioType = Resources.Messages.Text_BRScenarioType_RestoreMulticast;
                        break;
                    case BRScenarioType.RestoreUnicast:
                        scenarioType = Resources.Messages.Text_BRScenarioType_RestoreUnicast;
                        break;
                    default:
                        scenarioType = Resources.Messages.Text_Unkown;
                        break;
                }
                return DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Kind, scenarioType);
            }

        }
        #endregion

        #region BRExecListTableModel

        /// <summary>
        /// 実行一覧.実行の表を表示するテーブルのクラス
        /// asxファイルで使います。
        /// </summary>
        private class BRExecListTableModel : SSCTableModel
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
           public BRExecListTableModel(int columnCount)
                : base(columnCount, TableModelType.Pluggable) { ; }

            /// <summary>
            /// オブジェクトの指定したカラムの値を返却する
            /// </summary>
            /// <param name="obj">対象オブジェクト</param>
            /// <param name="column">取得するカラム</param>
            /// <returns>値</returns>
           public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Anything other than an AssignmentMachine is logged as a warning and yields a
                // null cell.
                if(obj is AssignmentMachine)
                {
                    // Column indexes outside 0 to 3 fall through to this default, empty cell.
                    SSCTableCell tablecell = new SSCTableCell();
                    AssignmentMachine assignmentMachine = obj as AssignmentMachine;

                    switch (column)
                    {
                        case 0:
                            // Uses the host name when the computer name is null or empty.
                            string machineName=string.IsNullOrEmpty(assignmentMachine.ComputerName)?assignmentMachine.HostName:assignmentMachine.ComputerName;
                            tablecell = SSCTableCell.CreateTextCell(machineName);
                            break;
                        case 1:
                            tablecell = SSCTableCell.CreateTextCell(assignmentMachine.MacAddress);
                            break;
                        case 2:
                            tablecell = SSCTableCell.CreateTextCell(assignmentMachine.GroupName);
                            break;
                        case 3:
                            tablecell = SSCTableCell.CreateTextCell(assignmentMachine.Status);
                            break;
                        default:
                            break;
                    }
                    return tablecell;
                }
                logger.WarnFormat(@"{0}.BRExecListTableModel :: ConvertToRows, Object is Not AssignmentMachine Type.", pageName);
                return null;
            }
        }
        #endregion
    }
}
