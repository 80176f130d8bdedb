/*
 * Serves the scenario execution list as JSON. Page_Load dispatches on the action parameter: "show"
 * builds the whole initial screen, and the filter and refresh actions return only the rebuilt
 * table. PageInit registers GetScenarioExecuteListTableViewDelegate and its four search parameters
 * through DPMUtility.SaveTableViewHandler, and every later table build reads those parameters
 * back (else the request's id and status). The delegate asks the server for one page of
 * computers and turns them into rows through ScenarioListTableModel. It then saves the status
 * filter to the session, so a later visit marked by the page-status cookie can restore it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

using log4net;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public class Resource_View_Action_ScenarioExecuteListAction : Util.SSCPage, IRequiresSessionState
    {
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Resource_View_Action_ScenarioExecuteListAction).Name;
        /// <summary>
        /// Key under which the table handler, its parameters and the saved detail view are stored.
        /// It is also the JSON property the browser reads the table from.
        /// </summary>
        private const string tableViewId = "scenarioexecutelisttable";

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            Hashtable jsons = new Hashtable();
            SSCTableView table_view = null;

            // Only "show" writes the full page data. "gettablebystatus" rebuilds the table at page
            // 1 with the new status. Both refresh actions pass null, so the page comes from
            // freshly built TableParameters. An unknown or missing action is only logged, and
            // nothing is written here.
            switch (Request["action"])
            {
                case "show":
                    // 初期表示
                    this.PageInit();
                    break;
                case "gettablebystatus":
                    // 状態フィルタ更新
                    table_view = GetScenarioExecuteListTableViewByStatus(1);
                    jsons.Add(tableViewId, table_view);
                    Response.Write(JsonSerializer.Instance.ToJson(jsons));
                    break;
                case "refresh":
                case "autorefresh":
                    // リフレッシュ
                    table_view = GetScenarioExecuteListTableViewByStatus(null);
                    jsons.Add(tableViewId, table_view);
                    Response.Write(JsonSerializer.Instance.ToJson(jsons));
                    break;
                default:
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        private void PageInit()
        {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);

            Hashtable jsons = new Hashtable();
            string text = Resources.Message.DPM.Global.Title_ScenarioExecList;

            // TreeView
            if (string.IsNullOrEmpty(Request["from"]))
            {
                // Opened normally: the tree path comes from the selected node id, and the browser
                // is told the page was not reached from a computer.
                jsons.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
                jsons.Add("from", false);
            }
            else
            {
                //コンピュータ状態から呼ばれた場合
                string computerID = Request["extensionData"];
                // When the page is reached from a computer's status view, extensionData must carry
                // the computer id; without it the request ends in an internal operation error.
                if (string.IsNullOrEmpty(computerID))
                {
                    logger.Error("computerID is null");
                    throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                }

                IComputerInfo computer = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(new ComputerIdentifier(computerID), GetPowerStatusKind.None, false);
                // Computers are keyed as UUID:MAC, the same form the name links in the table use,
                // e.g. UUID "A1" with MAC "00-11" gives "A1:00-11".
                string computer_UUID = computer.MachineInfo.UUID + ":" + computer.MachineInfo.PrimaryMACAddress.MacValue;
                string redirectUrl = DPMUtility.GetActinSelectedUrl(computer.MachineInfo.ComputerName, Request["parentID"], computer_UUID, "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");
                // The path runs from the parent node to the computer name, which links back to its
                // detail view, and ends with this page's title, which has no link.
                jsons.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], ComputerUtility.GetComputerDisplayName(computer), redirectUrl, text, "void(0)"));
                jsons.Add("from", true);
            }

            string groupId = string.Empty;
            string uuid = string.Empty;
            string mac = string.Empty;
            // A missing group, UUID or MAC becomes an empty string, which the delegate treats as
            // no group or computer filter.
            if (!string.IsNullOrEmpty(Request["groupId"])) { groupId = Request["groupId"]; }
            if (!string.IsNullOrEmpty(Request["uuid"])) { uuid = Request["uuid"]; }
            if (!string.IsNullOrEmpty(Request["mac"])) { mac = Request["mac"]; }

            // セッションに保持した検索条件
            SnrExeListSearchConditions searchCondition = null;
            // A saved filter is reused only when the page-status cookie names this list and the
            // session really holds a SnrExeListSearchConditions. Anything else starts from the
            // request values.
            if ((Request.Cookies["cookie_savepagestatus"] != null)
                && ("scenarioexecutelist".Equals(Request.Cookies["cookie_savepagestatus"].Value))
                && (Session["ScenarioExecuteListAction_SearchConditions"] is SnrExeListSearchConditions))
            {
                //セッションに別ページのCookieで移動した場合
                searchCondition = Session["ScenarioExecuteListAction_SearchConditions"] as SnrExeListSearchConditions;
            }
            else
            {
                //セッションがない場合
                int status = 0;
                // A missing or non-numeric status leaves 0, which is the all-statuses entry of the
                // filter below.
                int.TryParse(Request["status"], out status);
                // Entering from a group sorts by visible column 3, the group name, instead of
                // column 0, the machine name.
                int sortColumn = string.IsNullOrEmpty(groupId) ? 0 : 3;

                searchCondition = new SnrExeListSearchConditions(
                    status,
                    new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, sortColumn, true)
                    );
            }

            //  テーブル表示行数コンボボックス
            SSCMenu displayCountCombBox = DPMUtility.CreateDisplayCountCombBox("displayCountCombBox", searchCondition.TableParameters.MaxRows);
            jsons.Add("computerDisplayCountCombBox", displayCountCombBox);

            // 状態フィルタ 
            string selectId = "statusFilter";
            string[] menuText = new string[] { (string)GetLocalResourceObject("Text_AllStatus"), (string)GetLocalResourceObject("Text_NormalStatus"), (string)GetLocalResourceObject("Text_ErrorStatus") };
            // These values are the status numbers the delegate passes to GetScenarioProgressInfo.
            // The entry equal to the current status is preselected.
            string[] menuItems = new string[] { "0", "1", "2" };
            SSCMenu statusFilterComboBox = CommonUtility.CreateActionCombBox(selectId, menuText, menuItems, searchCondition.Status.ToString());
            jsons.Add("statusFilterComboBox", statusFilterComboBox);

            TableMultiPageSortDelegate sortDelegate = GetScenarioExecuteListTableViewDelegate;
            // The order matters: the delegate and GetScenarioExecuteListTableViewByStatus read
            // index 0 as the request id, 1 as the int status, 2 as the group id and 3 as the
            // ComputerIdentifier.
            DPMUtility.SaveTableViewHandler(tableViewId, sortDelegate, new object[] { Request["id"], searchCondition.Status, groupId, new ComputerIdentifier(uuid, mac) });

            // The first build uses the restored or default row count, page, sort column and
            // direction.
            SSCTableView table_view = GetScenarioExecuteListTableViewDelegate(TableViewOperation.Init, tableViewId, searchCondition.TableParameters.MaxRows, searchCondition.TableParameters.CurrentPage, searchCondition.TableParameters.SortColumn, searchCondition.TableParameters.IsAsc);
            jsons.Add(tableViewId, table_view);

            // 設定ボタン
            SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                    "Resource",
                    "ScenarioExecuteList",
                    "Configuration",
                    CurrentLicenseValue,
                    Resources.Messages.ResourceManager);

            jsons.Add("ConfigurationMenu", configurationMenu);

            EnvironmentInfo env = DpmAPIManager.GetAPI(Session.SessionID).Environment;
            jsons.Add("Update", env.Update);
            jsons.Add("UpdateInterval", env.UpdateInterval);
            Response.Write(JsonSerializer.Instance.ToJson(jsons));

            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }

        /// <summary>
        /// テーブル取得（状態フィルタ、リフレッシュ）
        /// </summary>
        private SSCTableView GetScenarioExecuteListTableViewByStatus(int? currentPage)
        {
            logger.DebugFormat("Enter : {0} :: GetScenarioExecuteListTableViewByStatus", pageName);

            // The row count comes from the maxRow request value. Sorting is reset to column 0
            // ascending on every filter change or refresh.
            int maxRows = DPMUtility.GetTableDisplayCount(Request["maxRow"]);
            TableParameters logParameters = new TableParameters(tableViewId, maxRows, 1, 0, true);

            int status = 0;
            int.TryParse(Request["status"], out status);

            // Only the status slot of the saved parameters changes, and only when the array has
            // the four-entry layout that PageInit stores. The group and computer slots keep
            // whatever the last build left, which is empty after the first build.
            object[] searchConditions = DPMUtility.GetTableViewParameters(tableViewId) as object[];
            if ((searchConditions != null) && (searchConditions.Length == 4))
            {
                searchConditions[1] = status;
            }

            SSCTableView table_view = GetScenarioExecuteListTableViewDelegate(TableViewOperation.Init, tableViewId
                , logParameters.MaxRows, currentPage == null ? logParameters.CurrentPage : currentPage.Value
                , logParameters.SortColumn, logParameters.IsAsc);

            logger.DebugFormat("Exit : {0} :: GetScenarioExecuteListTableViewByStatus", pageName);
            return table_view;
        }

        /// <summary>
        /// コンピュータ情報をテーブルに変換する。
        /// </summary>
        /// <param name="tableViewOperation">テーブル表示処理種別</param>
        /// <param name="tableViewId">テーブルID</param>
        /// <param name="maxRows">1 ページに表示する最大行数</param>
        /// <param name="currentPage">現在のページ</param>
        /// <param name="sortColumn">ソートをかける列</param>
        /// <param name="isAsc">true なら昇順、false なら降順</param>
        private SSCTableView GetScenarioExecuteListTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            logger.DebugFormat("Enter : {0} :: GetScenarioExecuteListTableViewDelegate", pageName);

            // Maps each visible column index from 0 to 6 to a server sort key before
            // GetCurrentColumnSortKey applies the direction. For example, visible column 3, the
            // group name, maps to key 1. The Detail column, index 7, has no entry.
            int[] SORT_COLUMN_MAP = { 2, 8, 3, 1, 5, 7, 10 };

            //降順、昇順を正しくするのに必要なカラム
            int sortKey = DPMUtility.GetCurrentColumnSortKey(SORT_COLUMN_MAP, sortColumn, isAsc);
            // The starting row for server-side paging is derived from maxRows and currentPage.
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);

            // The code expects the four-entry array that PageInit saved. The cast on slot 1 needs
            // a boxed int there. When none is saved, the request's id and status stand in for it.
            object[] searchConditions = DPMUtility.GetTableViewParameters(tableViewId) as object[];
            if ((searchConditions == null) || (searchConditions.Length != 4))
            {
                int requestStatus = 0;
                int.TryParse(Request["status"], out requestStatus);
                searchConditions = new object[] { Request["id"], requestStatus, string.Empty, new ComputerIdentifier(string.Empty, string.Empty) };
            }
            string requestId = searchConditions[0] as string;
            int statusValue = (int)searchConditions[1];
            string groupId = searchConditions[2] as string;
            ComputerIdentifier idInfo = searchConditions[3] as ComputerIdentifier;

            // The group and computer filters are cleared right after being read, so they apply
            // only to the first build after PageInit. Later paging, sorting and refreshes use only
            // the status filter.
            searchConditions[2] = string.Empty;
            searchConditions[3] = new ComputerIdentifier(string.Empty, string.Empty);

            ComputerListInfo computerList = DpmAPIManager.GetAPI(Session.SessionID).Execute.GetScenarioProgressInfo(
                statusValue, sortKey, maxRows, beginNumber, groupId, idInfo);

            // A null result is replaced by an empty list, so the table still renders with zero
            // rows.
            if (computerList == null)
            {
                logger.WarnFormat("{0} :: GetScenarioExecuteListTableViewDelegate, GetScenarioProgressInfo is null.", pageName);
                computerList = new ComputerListInfo();
            }

            //元のページから検索してきた時はリセットする
            if (!string.IsNullOrEmpty(groupId) || (idInfo != null && !(string.IsNullOrEmpty(idInfo.UUID) && string.IsNullOrEmpty(idInfo.MACAddress))))
            {
                currentPage = computerList.PageNum;
            }

            IComputerInfo[] scenarioArray = new IComputerInfo[computerList.ComputerList.Count];
            computerList.ComputerList.CopyTo(scenarioArray, 0);

            SSCTableView table_view = new SSCTableView();
            // The model has eight columns, matching the header below. requestId is carried into
            // each Detail link.
            ScenarioListTableModel tableModel = new ScenarioListTableModel(8, requestId);

            tableModel.SetObjects(scenarioArray);
            // The fetched page is also ordered in the model by the same visible column and
            // direction.
            tableModel.Sort(sortColumn, isAsc);

            // Labels and widths are positional and must follow ConvertToCell's columns 0 to 7. The
            // widths add up to exactly 100%.
            tableModel.head = DPMUtility.CreateTableHeadRow(
                          new string[] {
                            Resources.Messages.Text_MachineName,
                            Resources.Messages.Text_IPAddress,
                            Resources.Messages.Text_MACAddress,
                            Resources.Messages.Text_GroupName,
                            Resources.Messages.Text_ScenarioName,
                            Resources.Messages.Text_Status,
                            Resources.Messages.Text_ExecuteStatus,
                            Resources.Messages.Text_Detail
                          },
                          new string[] {
                            "17%",
                            "13%",
                            "15%",
                            "13%",
                            "13%",
                            "10%",
                            "13%",
                            "6%"
                          }
                      );

            // CountAll, the total across all pages, drives the pager, not the number of rows on
            // this page.
            table_view = DPMUtility.CreateSSCTableView(tableModel, maxRows, computerList.CountAll, currentPage);
            CommonUtility.SaveDetailTableView(table_view, tableViewId);

            // Only the status is kept in the session. Row count, page and sort fall back to
            // defaults, so a return through the cookie restores the filter but opens page 1 with
            // the default row count.
            SnrExeListSearchConditions searchCondition = new SnrExeListSearchConditions(
                statusValue,
                new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true)
                );

            Session["ScenarioExecuteListAction_SearchConditions"] = searchCondition;

            logger.DebugFormat("Exit : {0} :: GetScenarioExecuteListTableViewDelegate", pageName);
            return table_view;
        }

        /// <summary>
        /// Turns each IComputerInfo into eight cells: name link, IP, MAC, group link, scenario,
        /// scenario status, progress cell and detail link.
        /// </summary>
        private class ScenarioListTableModel : SSCTableModel
        {
            private IDpmManagerInfo managerInfo;
            private string requestId = string.Empty;
            private string optionsFormat = string.Empty;

            public ScenarioListTableModel(int columnCount, string requestId)
                : base(columnCount, TableModelType.OneToMany)
            {
                this.requestId = requestId;
                // The session's active manager supplies the server id used to build tree node ids
                // for the name and group links.
                managerInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer;
                optionsFormat = "{{parameters:{{status:\"{0}\",page:\"{1}\"}},actionParameters:{{status:\"{0}\",page:\"{1}\"}}}}";
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Anything other than an IComputerInfo yields null after a warning.
                if ((obj as IComputerInfo) != null)
                {
                    // A column index outside 0 to 7 returns this empty cell.
                    SSCTableCell cell = new SSCTableCell();
                    IComputerInfo computer = obj as IComputerInfo;
                    switch (column)
                    {
                        case 0:
                            // The name link switches to the Resource perspective on the computer's
                            // group node and then opens the computer's detail view. The computer
                            // key uses the same UUID:MAC form as PageInit.
                            string groupID = DPMUtility.CreateTreeNodeId(managerInfo.ID, computer.MachineInfo.GroupId, TreeNodeType.ComputerGroup);
                            string uuid = computer.MachineInfo.UUID + ":" + computer.MachineInfo.PrimaryMACAddress.MacValue;
                            string redirectUrl = DPMUtility.GetActinJumpUrl(computer.MachineInfo.ComputerName, groupID, uuid, "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");
                            string onClickJavaScript = DPMUtility.GetChangePerspectiveAndOpenDetailViewUrl("Resource", groupID, redirectUrl, "true", "null");
                            cell = ComputerUtility.CreateComputerNameImageLinkCell(computer, onClickJavaScript);
                            break;
                        case 1:
                            cell = SSCTableCell.CreateTextCell(computer.MachineInfo.CommunicationIP);
                            break;
                        case 2:
                            cell = SSCTableCell.CreateTextCell(computer.MachineInfo.PrimaryMACAddress.MacValue);
                            break;
                        case 3:
                            string groupTreeNodeId = DPMUtility.CreateTreeNodeId(managerInfo.ID, computer.MachineInfo.GroupId, TreeNodeType.ComputerGroup);
                            string detailOnClick = "function(){{Utility.openDetailView(\"{0}\");}}";
                            // The doubled braces in the format come out as single braces, giving a
                            // JavaScript function that opens the group's detail view.
                            string groupOnClick = string.Format(detailOnClick, groupTreeNodeId);
                            string redirectUrl2 = DPMUtility.GetChangePerspectiveAndOpenDetailViewUrl("Resource", groupTreeNodeId, groupOnClick, "true", "null");
                            cell = SSCTableCell.CreateLinkCell(computer.MachineInfo.GroupName, redirectUrl2);
                            break;
                        case 4:
                            cell = SSCTableCell.CreateTextCell(computer.MachineInfo.Scenario);
                            break;
                        case 5:
                            cell = SSCTableCell.CreateTextCell(computer.MachineInfo.ScenarioStatus);
                            break;
                        case 6:
                            cell = CreateExecuteStatusCell(computer);
                            break;
                        case 7:
                            // A detail link appears only for bare-metal backup or restore
                            // scenarios whose computer is not in Error. The break leaves the
                            // switch, so the blank cell below is skipped.
                            if (computer.MachineInfo.IsEqualScenarioType(ScenarioType.BackupBareMetalMachine) || computer.MachineInfo.IsEqualScenarioType(ScenarioType.RestoreBareMetalMachine))
                            {
                                if (computer.MachineInfo.iStatus != ComputerStatus.Error)
                                {
                                    cell = CreateDetailCell(computer);
                                    break;
                                }
                            }
                            cell = CreateDisableDetailCell();
                            break;
                    }
                    return cell;
                }

                logger.WarnFormat("{0}.ScenarioListTableModel :: ConvertToRows, Object is Not IComputerInfo Type.", pageName);
                return null;
            }

            /// <summary>
            /// 実行状態セルを作成
            /// </summary>
            /// <param name="computer"></param>
            private SSCTableCell CreateExecuteStatusCell(IComputerInfo computer)
            {
                logger.DebugFormat("Enter : {0}.ScenarioListTableModel :: CreateExecuteStatusCell", pageName);

                int statusNum = computer.MachineInfo.ProgressStatus;

                // The raw ProgressStatus number goes to the progress cell unchanged.
                SSCTableCell cell = SSCTableCell.CreateProgressCell(statusNum);

                logger.DebugFormat("Exit : {0}.ScenarioListTableModel :: CreateExecuteStatusCell", pageName);
                return cell;
            }

            /// <summary>
            /// 詳細情報セルを作成
            /// </summary>
            /// <param name="computerInfo"></param>
            private SSCTableCell CreateDetailCell(IComputerInfo computerInfo)
            {
                logger.DebugFormat("Enter : {0}.ScenarioListTableModel :: CreateDetailCell", pageName);

                SSCTableCell cell = new SSCTableCell();

                // A null computer yields a plain empty cell rather than the centered blank one.
                if (computerInfo != null)
                {
                    string viewUrl = string.Empty;
                    string actionUrl = string.Empty;
                    KeyValuePair<string, object>[] parameters = null;
                    // Timed-out computers get the blank cell even though they passed the Error
                    // check in ConvertToCell.
                    if (computerInfo.MachineInfo.iStatus != ComputerStatus.Timeout)
                    {
                        viewUrl = "Resource/View/BackupRestoreExeList.aspx";
                        actionUrl = "Resource/View/Action/BackupRestoreExeListAction.aspx";
                        parameters = new KeyValuePair<string, object>[]{new KeyValuePair<string,object>("id",requestId),
                                                        new KeyValuePair<string,object>("action","show"),
                                                        new KeyValuePair<string,object>("scenarioName",computerInfo.MachineInfo.Scenario),
                                                        new KeyValuePair<string,object>("uuid",computerInfo.MachineInfo.UUID),
                                                        new KeyValuePair<string,object>("macaddress",computerInfo.MachineInfo.PrimaryMACAddress.MacValue)};
                        // The same parameters are given for both the view and the action page, so
                        // both receive action "show", the scenario name, the UUID and the MAC.
                        cell = SSCTableCell.CreateAlignCenterLinkCell(Resources.Messages.Text_DetailLink, DPMUtility.GetOpenSettingViewUrl(viewUrl, actionUrl, parameters, parameters));
                    }
                    else
                    {
                        cell = CreateDisableDetailCell();
                    }
                }

                logger.DebugFormat("Exit : {0}.ScenarioListTableModel :: CreateDetailCell", pageName);
                return cell;
            }

            private SSCTableCell CreateDisableDetailCell()
            {
                logger.DebugFormat("Enter : {0}.ScenarioListTableModel :: CreateDisableDetailCell", pageName);

                // An empty centered text cell takes the place of the link.
                SSCTableCell cell = SSCTableCell.CreateAlignCenterTextCell(string.Empty);

                logger.DebugFormat("Exit : {0}.ScenarioListTableModel :: CreateDisableDetailCell", pageName);
                return cell;
            }
        }

        /// <summary>
        /// Holds the status filter and table settings, set only through the constructor, and kept
        /// in the session between visits to this list.
        /// </summary>
        private class SnrExeListSearchConditions
        {
            private int status;
            private TableParameters tableParameters;

            public int Status
            {
                get { return status; }
            }

            public TableParameters TableParameters
            {
                get { return tableParameters; }
            }

            public SnrExeListSearchConditions(int status, TableParameters tableParameters)
            {
                this.status = status;
                this.tableParameters = tableParameters;
            }
        }

    }

}
