/*
 * Backs the backup/restore execution list page. Page_Load dispatches on the action parameter to
 * initial display, manual start, stop, or refresh. Every branch except an unknown action ends in
 * ResponseScenarioProgressInfo, which writes exactly one JSON object. That method saves
 * CreateBrInfoTableViewDelegate in the session under the list table ID, together with the scenario
 * name, UUID and MAC address. It then calls the same delegate once to build the first page of
 * assigned machines and get the scenario's progress info. From that info it builds a settings
 * table and a single-row computer table, plus the machine list, a multicast progress table and a
 * role-adjusted popup menu when the scenario is a multicast restore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WebConsole.Dpm.Util;
using WebConsole.Common.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;
using WebConsole.Dpm.Business;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// バックアップ/リストア実行リストアクション用クラスです。
    /// </summary>
    public partial class Resource_View_Action_BackupRestoreExeListAction : SSCPage
    {
        /// <summary>ログファイル</summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>ページ名称</summary>
        private static readonly string pageName = typeof(Resource_View_Action_BackupRestoreExeListAction).Name;

        /// <summary>
        /// ページロード時処理
        /// </summary>
        /// <param name="sender">イベントが発生したコントローラー</param>
        /// <param name="e">イベント</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            DPMUtility.DumpHttpReuest(Request, logger);

            // The action value selects the branch. Each handled branch writes its JSON through
            // ResponseScenarioProgressInfo, so a request produces at most one response body.
            switch (Request["action"])
            {
                // 初期化
                case "show":
                    PageInit();
                    break;

                // 手動起動
                case "StartScenario":
                    StartScenario();
                    break;

                // 停止
                case "StopScenario":
                    StopScenario();
                    break;

                // 情報取得
                case "autorefresh":
                case "refresh":
                    // "autorefresh" and "refresh" share this branch and start from an empty
                    // Hashtable. The response therefore carries only the progress-related tables,
                    // without the node path, "from" flag, auto-update settings, display-count box
                    // or configuration menu that "show" adds.
                    ResponseScenarioProgressInfo(new Hashtable(), Request["scenarioName"]);
                    break;

                // An unknown or missing action is logged with its value, or "null", and no JSON is
                // written.
                default:
                    //error
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.",
                        (Request["action"] == null)? "null" : Request["action"]);
                    break;
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);

            Hashtable serializerData = new Hashtable();
            // The node path depends on Request["from"]. An empty value means the page was opened
            // from the left-side node and gives a one-level path. Any non-empty value means it was
            // opened from the tree and gives a two-level path. The boolean "from" entry tells the
            // client which case applies.
            string scenarioName = Resources.Message.DPM.Global.Title_BackupRestoreExeList;
            //選択毎のノードパス
            if (string.IsNullOrEmpty(Request["from"]))
            {
                //左側ノードから
                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"], scenarioName, "javascript:void(0);"));
                serializerData.Add("from", false);
            }
            else
            {
                //ツリーから
                string computerID = Request["extensionData"];
                // In the tree case the computer ID from extensionData is required. Without it the
                // request ends with InternalOperationException before anything is written to the
                // response.
                if (string.IsNullOrEmpty(computerID))
                {
                    logger.Error("computerID is null");
                    throw new InternalOperationException(7890);
                }
                IComputerInfo pcInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(new ComputerIdentifier(computerID), GetPowerStatusKind.None, false);
                // The selection key for the computer's detail link joins the machine UUID and the
                // primary MAC value with a colon, in that order.
                string uuid = pcInfo.MachineInfo.UUID + ":" + pcInfo.MachineInfo.PrimaryMACAddress.MacValue;
                string link = DPMUtility.GetActinSelectedUrl(pcInfo.MachineInfo.ComputerName, Request["parentID"], uuid
                    , @"Resource/Computer/ComputerDetail.aspx", @"Resource/Computer/Action/ComputerDetailAction.aspx");
                // The two-level path has the computer name, linking to its detail page, followed
                // by this page's title with an inert link.
                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], pcInfo.MachineInfo.ComputerName, link
                     , scenarioName, "javascript:void(0);"));
                serializerData.Add("from", true);
            }

            //自動更新
            EnvironmentInfo autoUpdateInfo = DpmAPIManager.GetAPI(Session.SessionID).Environment;
            // Auto-update on/off and the interval are taken from the session's environment info
            // and sent unchanged.
            serializerData.Add("Update", autoUpdateInfo.Update);
            serializerData.Add("UpdateInterval", autoUpdateInfo.UpdateInterval);

            //テーブルに表示する件数
            SSCMenu combBox = DPMUtility.CreateDisplayCountCombBox("displayCountCombBox");
            serializerData.Add("DisplayCountCombBox", combBox);

            //configuration menu
            SSCMenu configMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                "Resource", "BackupRestoreExeList", "Configuration", this.CurrentLicenseValue,
                Resources.Messages.ResourceManager);
            // The configuration menu is built from the custom configuration for the current
            // license value, so its items can vary with the license.
            serializerData.Add("ConfigurationMenu", configMenu);

            // PageInit passes its already-filled Hashtable so the progress tables are added to the
            // same object. ResponseScenarioProgressInfo performs the single Response.Write, so
            // nothing may be added to serializerData after this call.
            ResponseScenarioProgressInfo(serializerData, Request["scenarioName"]);

            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }

        /// <summary>
        /// 手動起動。
        /// </summary>
        private void StartScenario()
        {
            logger.DebugFormat("Enter : {0} :: StartScenario", pageName);

            Hashtable serializerData = new Hashtable();

            string scenarioName = Request["scenarioName"];

            //手動起動
            DpmAPIManager.GetAPI(Session.SessionID).Execute.StartScenarioForBackupRestore(scenarioName);

            // Progress info is read only after the start call returns, so the response shows the
            // scenario state as the API reports it after the start request.
            ResponseScenarioProgressInfo(serializerData, scenarioName);

            logger.DebugFormat("Exit : {0} :: StartScenario", pageName);
        }

        /// <summary>
        /// 停止
        /// </summary>
        private void StopScenario()
        {
            logger.DebugFormat("Enter : {0} :: StopScenario", pageName);

            Hashtable serializerData = new Hashtable();

            string scenarioName = Request["scenarioName"];

            //シナリオを停止する
            DpmAPIManager.GetAPI(Session.SessionID).Execute.StopScenarioForBackupRestore(scenarioName);

            // As with start, the stop call comes first and the refreshed progress info follows. A
            // scenario name missing from the request is passed through as null to both calls.
            ResponseScenarioProgressInfo(serializerData, scenarioName);

            logger.DebugFormat("Exit : {0} :: StopScenario", pageName);
        }

        /// <summary>
        /// シナリオの実行情報を取得して、クライアント応答処理。
        /// </summary>
        private void ResponseScenarioProgressInfo(Hashtable serializerData, string scenarioName)
        {
            // Builds and writes the complete progress response for one scenario. The UUID and MAC
            // address are taken from the request, not from the caller. Keys already in
            // serializerData are kept. A key added here that is also present in the incoming table
            // would make Hashtable.Add throw.
            logger.DebugFormat("Enter : {0} :: ResponseScenarioProgressInfo", pageName);

            //バックアップ、リストア情報
            BackupRestoreInfo backupRestoreInfo = null;
            //実行リストテーブル名
            string brTableViewId = "backuprestorelisttable";
            //テーブル初期表示パラメータ
            TableParameters tableParams = new TableParameters(brTableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);

            //セッションにパラメータを保存
            TableMultiPageSortDelegate handler = new TableMultiPageSortDelegate(CreateBrInfoTableViewDelegate);
            // The six-argument overload is chosen here because it matches
            // TableMultiPageSortDelegate. It is stored under the table ID with the scenario name,
            // UUID and MAC, so the list table can later be rebuilt from the session by table ID.
            DPMUtility.SaveTableViewHandler(brTableViewId, handler, scenarioName, Request["uuid"], Request["macaddress"]);

            //実行リストのテーブル作成
            SSCTableView backuprestoretableview = CreateBrInfoTableViewDelegate(
                TableViewOperation.Init, brTableViewId, tableParams.MaxRows, tableParams.CurrentPage, tableParams.SortColumn, tableParams.IsAsc, ref backupRestoreInfo);

            // The ref call above builds the first list page and also returns the fetched
            // BackupRestoreInfo, which the rest of this method reuses for the other tables. The
            // delegate already replaces null with an empty instance, and this check repeats that
            // guarantee before ScenarioStatusInfos is read.
            if (backupRestoreInfo == null)
            {
                backupRestoreInfo = new BackupRestoreInfo();
            }
            // The scenario type is sent as its integer enum value; the client gets the same number
            // that the multicast check below compares against.
            serializerData.Add("brscenarotype", (int)backupRestoreInfo.ScenarioStatusInfos.ScenarioType);

            //実行設定のテーブル
            BRExecuteSettingInfoTableModel brSettingTable = new BRExecuteSettingInfoTableModel(this, scenarioName);
            // The settings table is built for the scenario name given by the caller, even when the
            // API returned no progress info. In that case the model's null checks leave it without
            // rows.
            brSettingTable.SetObject(backupRestoreInfo);
            SSCObjectTableView brSettingTableView = new SSCObjectTableView();
            brSettingTableView.tableModel = brSettingTable;
            serializerData.Add("brsettingtable", brSettingTableView);

            //コンピュータ情報のテーブル
            string macAddress = Request["macaddress"];
            string uuid = Request["uuid"];
            IComputerInfo pcInfo = null;
            // The computer is looked up only when at least one of MAC or UUID is non-empty. If
            // both are missing, or the lookup returns null, an empty ComputerInfo is used so the
            // table still has exactly one row.
            if (!string.IsNullOrEmpty(macAddress) || !string.IsNullOrEmpty(uuid))
            {
                pcInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(new ComputerIdentifier(uuid, macAddress), GetPowerStatusKind.None, false);
            }
            if (pcInfo == null)
            {
                pcInfo = new ComputerInfo();
            }
            ComputerInfoTableModel computerInfoTable = new ComputerInfoTableModel();
            computerInfoTable.SetObjects(new IComputerInfo[] { pcInfo });
            // The header texts must stay in the same order as ComputerInfoTableModel's column
            // list: name, IP, MAC, group.
            computerInfoTable.head = DPMUtility.CreateTableHeadRow(new string[]{
                Resources.Messages.Text_ComputerName,
                Resources.Messages.Text_IPAddress, Resources.Messages.Text_MACAddress,Resources.Messages.Text_GroupName });
            SSCTableView computerInfoTalbeView = CommonUtility.CreateSSCTableView(computerInfoTable);
            serializerData.Add("computerinfotable", computerInfoTalbeView);

            // Only a multicast restore adds the execution list, the multicast progress table and
            // the popup menu. For backup, unicast restore or an unknown type, the response holds
            // just the settings and computer tables, although the list view was still built and
            // saved above.
            if (backupRestoreInfo.ScenarioStatusInfos.ScenarioType == BRScenarioType.MulticastRestore)
            {
                //実行リストのテーブル
                serializerData.Add("backuprestorelisttable", backuprestoretableview);

                //マルチキャスト実行進捗状況
                MulticastExecuteProgressTableModel mecTbaleModel = new MulticastExecuteProgressTableModel(this);
                mecTbaleModel.SetObject(backupRestoreInfo);
                SSCObjectTableView mecTableView = new SSCObjectTableView();
                mecTableView.tableModel = mecTbaleModel;
                serializerData.Add("multicastexecprogresstable", mecTableView);

                //backuprestore popup menu
                SSCMenu backupRestorePopMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                        "Resource", "BackupRestoreExeList", "BackupRestorePopMenu", this.CurrentLicenseValue,
                        Resources.Messages.ResourceManager);

                //ロールがスタッフ、ゲストの場合、ボタンの状態に応じて
                //手動起動、シナリオ削除の利用を不可にする
                Authoritykind authorityKind = LogOnManager.AccountType;
                // Only Guest and Staff roles have items disabled; every other role receives the
                // menu exactly as the license-based configuration built it.
                if (authorityKind == Authoritykind.Guest || authorityKind == Authoritykind.Staff)
                {
                    // The Button state decides which items are disabled. With 0, items 0 and 1 are
                    // disabled; with 1, only item 0; with 2, only item 1. Any other value changes
                    // nothing. SetMenuItemDisable skips indexes the menu does not have.
                    switch (backupRestoreInfo.ScenarioStatusInfos.Button)
                    {
                        case 0:
                            //手動起動を不可にする
                            SetMenuItemDisable(backupRestorePopMenu, 0);
                            //シナリオ削除を不可にする
                            SetMenuItemDisable(backupRestorePopMenu, 1);
                            break;
                        case 1:
                            //手動起動を不可にする
                            SetMenuItemDisable(backupRestorePopMenu, 0);
                            break;
                        case 2:
                            //シナリオ削除を不可にする
                            SetMenuItemDisable(backupRestorePopMenu, 1);
                            break;
                    }
                }

                serializerData.Add("BackupRestorePopMenu", backupRestorePopMenu);
            }

            // This is the single response write for show, start, stop and refresh. Each Hashtable
            // key becomes a JSON property name, so renaming a key changes what the client
            // receives.
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));

            logger.DebugFormat("Exit : {0} :: ResponseScenarioProgressInfo", pageName);
        }

        /// <summary>
        /// シナリオの実行情報を取得して、テーブルを作成するデリゲート。(実行情報を返さない)
        /// </summary>
        /// <param name="tableViewOperation"></param>
        /// <param name="tableViewId"></param>
        /// <param name="maxRows"></param>
        /// <param name="currentPage"></param>
        /// <param name="sortColumn"></param>
        /// <param name="isAsc"></param>
        /// <returns></returns>
        private SSCTableView CreateBrInfoTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            // This overload exists to match the delegate signature saved in the session. It always
            // starts from null info and discards whatever the ref overload fetches, returning only
            // the view.
            BackupRestoreInfo backupRestoreInfo = null;
            return CreateBrInfoTableViewDelegate(tableViewOperation, tableViewId, maxRows, currentPage, sortColumn, isAsc, ref backupRestoreInfo);
        }

        /// <summary>
        /// シナリオの実行情報を取得して、テーブルを作成するデリゲート。
        /// </summary>
        /// <param name="tableViewOperation"></param>
        /// <param name="tableViewId"></param>
        /// <param name="maxRows"></param>
        /// <param name="currentPage"></param>
        /// <param name="sortColumn"></param>
        /// <param name="isAsc"></param>
        /// <param name="BRInfo">シナリオの実行情報</param>
        /// <returns></returns>
        private SSCTableView CreateBrInfoTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc,
            ref BackupRestoreInfo BRInfo)
        {
            // The UI sort column is mapped through sortIndexMap into the API's sort key.
            // GetCurrentColumnSortKey decides which of the four entries is used and how isAsc
            // affects it. The start row comes from page size and page number. The remaining query
            // arguments are read back from the session by table ID. ResponseScenarioProgressInfo
            // stores them as scenario name, UUID and MAC, in that order.
            logger.DebugFormat("Enter : {0} :: CreateBrInfoTableViewDelegate", pageName);

            // ソート順から反映させたい位置を取得するためのindexのマッピング
            int[] sortIndexMap = new int[4] { 2, 3, 1, 7 };

            // ユーザインターフェイスのカラム位置から現在の指定位置を取得
            int iSortKey = DPMUtility.GetCurrentColumnSortKey(sortIndexMap, sortColumn, isAsc);

            // 何行目から取得するかの指定を計算
            int startIndex = DPMUtility.GetBeginNumber(maxRows, currentPage);

            // 必要な取得情報の設定
            string[] parameters = DPMUtility.GetTableViewParameters(tableViewId) as string[];
            // Args:ConfigurationId
            if (!string.IsNullOrEmpty(parameters[0]))
            {
                // The API is called only when the first stored parameter is non-empty; the second
                // and third are passed as they are, even if empty. When the first is empty, BRInfo
                // keeps whatever the caller passed by ref. Both callers in this page pass null, so
                // the empty-instance fallback below applies.
                BRInfo = DpmAPIManager.GetAPI(Session.SessionID).Execute.GetBackupRestoreProgressInfo(
                        parameters[0], parameters[1], parameters[2], iSortKey, maxRows, startIndex
                    );
            }
            // An empty BackupRestoreInfo yields a list built from its default AssignmentMachines
            // and TotalCount.
            if (BRInfo == null)
            {
                BRInfo = new BackupRestoreInfo();
            }

            // 実行リストの作成
            BRExecListTableModel model = new BRExecListTableModel(4);
            // The four columns match the four header texts below and cases 0 to 3 in
            // BRExecListTableModel.ConvertToCell.
            model.SetObjects(BRInfo.AssignmentMachines);
            // The API already received the mapped sort key. The rows of this page are sorted again
            // locally by the unmapped UI column index and direction.
            model.Sort(sortColumn, isAsc);
            model.head = DPMUtility.CreateTableHeadRow(new string[]{ 
                Resources.Messages.Text_ComputerName,Resources.Messages.Text_MACAddress,Resources.Messages.Text_GroupName,
                Resources.Messages.Text_RunStatus});
            // The API's TotalCount, not the number of rows on this page, is passed with page size
            // and page number. The view's paging therefore covers all assigned machines, not just
            // the fetched rows.
            SSCTableView view = DPMUtility.CreateSSCTableView(model, maxRows, BRInfo.TotalCount, currentPage);
            // Each build also saves the view under the table ID, so the initial call and later
            // rebuilds through the saved handler both update the stored view.
            CommonUtility.SaveDetailTableView(view, tableViewId);

            logger.DebugFormat("Exit : {0} :: CreateBrInfoTableViewDelegate", pageName);
            return view;
        }

        /// <summary>
        /// メニュー項目を利用不可にする。
        /// </summary>
        /// <param name="menu">メニュー</param>
        /// <param name="index">項目の位置</param>
        private void SetMenuItemDisable(SSCMenu menu, int index)
        {
            // A null menu or an index at or beyond the item count is ignored. A menu built with
            // fewer items for some license therefore leaves the other items untouched instead of
            // throwing.
            if (menu != null && menu.GetItemCount() > index)
            {
                menu.GetItem(index).enable = false;
            }
        }

        /// <summary>
        /// コンピュータ情報テーブルのヘッドの定義と、行のコンバートを行うクラス
        /// </summary>
        private class ComputerInfoTableModel : SSCTableModel
        {
            /// <summary>
            /// A column index 0 to 3 maps to Name, IP, MAC and Group through this array.
            /// ConvertToCell switches on the looked-up name, so reordering the array reorders the
            /// columns. The static field can refer to the constants declared after it because
            /// constants are compile-time values.
            /// </summary>
            private static string[] tableColList = new string[] { COL_COMPUTERNAME, COL_IP, COL_MAC, COL_GROUP };
            private const string COL_COMPUTERNAME = "Name";
            private const string COL_IP = "IP";
            private const string COL_MAC = "MAC";
            private const string COL_GROUP = "Group";
            /// <summary>
            /// The column count is taken from the array length, so adding a name here widens the
            /// table. It also needs a matching case and header text.
            /// </summary>
            public ComputerInfoTableModel() : base(tableColList.Length)
            {}
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = null;
                IComputerInfo info = obj as IComputerInfo;
                // Any object that is not an IComputerInfo with a non-null MachineInfo gives a null
                // cell for every column. For the empty ComputerInfo fallback, the cells depend on
                // what that instance's MachineInfo holds.
                if ((info != null) 
                    && (info.MachineInfo != null))
                {
                    string colName = tableColList[column];
                    switch (colName)
                    {
                        case COL_COMPUTERNAME:
                            cell = SSCTableCell.CreateTextCell(info.MachineInfo.ComputerName);
                            break;
                        case COL_IP:
                            cell = SSCTableCell.CreateTextCell(info.MachineInfo.CommunicationIP); 
                            break;
                        case COL_MAC:
                            cell = SSCTableCell.CreateTextCell(info.MachineInfo.PrimaryMACAddress.MacValue); 
                            break;
                        case COL_GROUP:
                            cell = SSCTableCell.CreateTextCell(info.MachineInfo.GroupName);
                            break;
                        default:
                            //Do nothing.
                            break;
                    }
                }
                return cell;
            }
        }

        /// <summary>
        ///  バックアップ・リストアの実行設定のテーブルの定義
        /// </summary>
        private class BRExecuteSettingInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// The page is kept only to look up page-local resource strings used as row labels.
            /// </summary>
            private SSCPage sscPage;
            private string scenarioName;
            public BRExecuteSettingInfoTableModel(SSCPage sscPage, string scenarioName)
            {
                this.sscPage = sscPage;
                this.scenarioName = scenarioName;
            }

            /// <summary>
            /// Returns no rows when the info or its ScenarioStatusInfos is null. Otherwise it
            /// returns six rows in a fixed order: scenario name, type, progress, start time,
            /// elapsed or end time, and transfer size.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> rowList = new List<SSCTableRow>();
                BackupRestoreInfo brInfo = obj as BackupRestoreInfo;
                // The fifth row's label switches to the ending-time text only when the clamped
                // progress is exactly 100; its value is EndTimeScenario in both cases. The
                // transfer row puts SizeUnit into the label format and shows "transferred /
                // maximum" as the value.
                if ((brInfo != null) && (brInfo.ScenarioStatusInfos != null))
                {
                    //シナリオ名
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioName, scenarioName));

                    //実行の状態
                    rowList.Add(CreateScenarioTypeRow(brInfo));

                    //進捗状況
                    //範囲外の値は0として表示する
                    int dispRateValue = brInfo.ScenarioStatusInfos.Progress > 100 ? 0
                                      : brInfo.ScenarioStatusInfos.Progress < 0 ? 0
                                      : brInfo.ScenarioStatusInfos.Progress;

                    // Progress outside 0 to 100 is displayed as 0, not clamped to the nearest
                    // bound. For example, 150 becomes 0, -5 becomes 0 and 42 stays 42. An
                    // over-range value therefore shows an empty bar and the elapsed-time label.
                    rowList.Add(CreateProgressRow(dispRateValue));

                    //開始時間
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(
                        (string)sscPage.GetLocalResourceObject("Text_SnrStartingTime"),
                        brInfo.ScenarioStatusInfos.StartTimeScenario));

                    //実行経過時間
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(
                        (dispRateValue == 100) ? (string)sscPage.GetLocalResourceObject("Text_SnrEndingTime")
                                                      : (string)sscPage.GetLocalResourceObject("Text_ExecutionLapsedTime"),
                                                        brInfo.ScenarioStatusInfos.EndTimeScenario));

                    //転送容量
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(
                        string.Format((string)sscPage.GetLocalResourceObject("Text_TransmissionSize"), brInfo.ScenarioStatusInfos.SizeUnit),
                        string.Format("{0} / {1}", brInfo.ScenarioStatusInfos.TransferSize, brInfo.ScenarioStatusInfos.TransferMaxSize)));
                }
                return rowList.ToArray();
            }

            /// <summary>
            /// 進捗状況の表示行を作成。
            /// </summary>
            /// <param name="progress">進捗パーセンテージ</param>
            /// <returns>進捗状況の表示行</returns>
            private SSCTableRow CreateProgressRow(int progress)
            {
                List<SSCTableCell> cellList = new List<SSCTableCell>();

                //"進捗状況:"を作成
                SSCTableCell keyCell = SSCTableCell.CreateTextCell((string)sscPage.GetLocalResourceObject("Text_ProgressStatus"));
                // The label and progress cells split the row evenly at 50% each.
                keyCell.width = "50%";
                cellList.Add(keyCell); 

                //進捗状況の作成
                SSCTableCell valueCell = SSCTableCell.CreateProgressCell(progress);
                valueCell.width = "50%";
                cellList.Add(valueCell);

                //SSCTableRow作成
                SSCTableRow row = CommonUtility.CreateSSCTableRow(cellList);

                return row;
            }

            /// <summary>
            /// 実行種別の表示行を作成。
            /// </summary>
            /// <param name="brInfo"></param>
            /// <returns>実行種別の表示行</returns>
            private SSCTableRow CreateScenarioTypeRow(BackupRestoreInfo brInfo)
            {
                string typeKind = string.Empty;
                switch (brInfo.ScenarioStatusInfos.ScenarioType)
                {
                    case BRScenarioType.Backup:
                        typeKind = Resources.Messages.Text_BRScenarioType_Backup;
                        break;
                    case BRScenarioType.MulticastRestore:
                        typeKind = Resources.Messages.Text_BRScenarioType_RestoreMulticast;
                        break;
                    case BRScenarioType.UnicastRestore:
                        typeKind = Resources.Messages.Text_BRScenarioType_RestoreUnicast;
                        break;
                    // A scenario type other than backup, multicast restore or unicast restore is
                    // shown with the blank-value text.
                    default:
                        typeKind = Resources.Messages.Text_BlankValue;
                        break;
                }

                return DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Kind, typeKind);
            }
        }

        /// <summary>
        ///  マルチキャスト実行進捗状況のテーブルの定義
        /// </summary>
        private class MulticastExecuteProgressTableModel : SSCObjectTableModel
        {
            private SSCPage sscPage;
            public MulticastExecuteProgressTableModel(SSCPage sscPage)
            {
                this.sscPage = sscPage;
            }

            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> rowList = new List<SSCTableRow>();
                BackupRestoreInfo brInfo = obj as BackupRestoreInfo;
                // Produces three rows: start target count, current target count and remaining
                // time. A start target count of 0 and a remaining time that is empty or exactly
                // "0" are shown as the no-condition text instead of the raw value. The current
                // target count is always shown as a number, including 0.
                if ((brInfo != null) && (brInfo.ScenarioStatusInfos != null))
                {
                    //開始時対象台数
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(
                        (string)sscPage.GetLocalResourceObject("Text_StartTargetNum"),
                        (brInfo.ScenarioStatusInfos.StartTargetNum == 0) ?
                        Resources.Messages.Text_NoCondition : brInfo.ScenarioStatusInfos.StartTargetNum.ToString()));

                    //現在対象台数
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(
                        (string)sscPage.GetLocalResourceObject("Text_NowTargetNum"),
                        brInfo.ScenarioStatusInfos.NowTargetNum.ToString()));

                    //所要時間
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(
                        (string)sscPage.GetLocalResourceObject("Text_RemainderTime"),
                        (string.IsNullOrEmpty(brInfo.ScenarioStatusInfos.RemainderTime) || "0".Equals(brInfo.ScenarioStatusInfos.RemainderTime)) ?
                         Resources.Messages.Text_NoCondition : brInfo.ScenarioStatusInfos.RemainderTime));
                }

                return rowList.ToArray();
            }

            /// <summary>
            /// 進捗状況の表示行を作成。
            /// </summary>
            /// <param name="progress">進捗パーセンテージ</param>
            /// <returns>進捗状況の表示行</returns>
            private SSCTableRow CreateProgressRow(int progress)
            {
                List<SSCTableCell> cellList = new List<SSCTableCell>();

                //"進捗状況:"を作成
                SSCTableCell keyCell = SSCTableCell.CreateTextCell((string)sscPage.GetLocalResourceObject("Text_ProgressStatus"));
                keyCell.width = "50%";
                cellList.Add(keyCell);

                //進捗状況の作成
                SSCTableCell valueCell = SSCTableCell.CreateProgressCell(progress);
                valueCell.width = "50%";
                cellList.Add(valueCell);

                //SSCTableRow作成
                SSCTableRow row = CommonUtility.CreateSSCTableRow(cellList);

                return row;
            }

            /// <summary>
            /// 実行種別の表示行を作成。
            /// </summary>
            /// <param name="brInfo"></param>
            /// <returns>実行種別の表示行</returns>
            private SSCTableRow CreateScenarioTypeRow(BackupRestoreInfo brInfo)
            {
                string typeKind = string.Empty;
                switch (brInfo.ScenarioStatusInfos.ScenarioType)
                {
                    case BRScenarioType.Backup:
                        typeKind = Resources.Messages.Text_BRScenarioType_Backup;
                        break;
                    case BRScenarioType.MulticastRestore:
                        typeKind = Resources.Messages.Text_BRScenarioType_RestoreMulticast;
                        break;
                    case BRScenarioType.UnicastRestore:
                        typeKind = Resources.Messages.Text_BRScenarioType_RestoreUnicast;
                        break;
                    default:
                        typeKind = Resources.Messages.Text_Unkown;
                        break;
                }

                return DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Kind, typeKind);
            }
        }

        /// <summary>
        /// Class for BackupRestore table
        /// </summary>
        private class BRExecListTableModel : SSCTableModel
        {
            /// <summary>
            /// The caller supplies the column count (4 in the list delegate); the model type is
            /// fixed to NORMAL.
            /// </summary>
            public BRExecListTableModel(int columnCount) : base(columnCount, TableModelType.NORMAL)
            {
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Objects that are not AssignmentMachine are logged and give a null cell.
                if (obj is AssignmentMachine)
                {
                    SSCTableCell resultToString = new SSCTableCell();
                    AssignmentMachine info = obj as AssignmentMachine;

                    int columnPosition = column;
                    // Columns 0 to 3 are name, MAC, group and status, matching the header order in
                    // the delegate. Any other index returns the empty SSCTableCell created above,
                    // not null.
                    switch (columnPosition)
                    {
                        case 0:
                            resultToString = SSCTableCell.CreateTextCell(info.ComputerName);
                            break;
                        case 1:
                            resultToString = SSCTableCell.CreateTextCell(info.MacAddress);
                            break;
                        case 2:
                            resultToString = SSCTableCell.CreateTextCell(info.GroupName);
                            break;
                        case 3:
                            resultToString = SSCTableCell.CreateTextCell(info.Status);
                            break;
                    }

                    return resultToString;
                }
                else
                {
                    logger.WarnFormat("{0}.BRExecListTableModel :: ConvertToRows, Object is Not AssignmentMachine Type.", pageName);
                }

                return null;
            }
        }
    }
}
