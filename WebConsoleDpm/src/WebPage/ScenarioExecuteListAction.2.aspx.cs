/*
 * Answers a single AJAX-style request with JSON for the scenario execution list, choosing the work
 * by the "action" request value. "show" builds the whole initial payload: breadcrumb path,
 * display-count and status combo boxes, the first table page, a license-based configuration menu
 * and environment update settings. PageInit registers GetScenarioExecuteListTableViewDelegate with
 * DPMUtility.SaveTableViewHandler, together with a four-slot parameter array (request id, status,
 * group name, computer identifier). Later table builds read parameters back through
 * GetTableViewParameters. Each table build stores fresh search conditions in session, and PageInit
 * reuses them when the page-status cookie names this list. The nested ScenarioListTableModel turns
 * each computer into the eight row cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using Message = Resources.Message;
using Messages = Resources.Messages;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Class Resource_View_Action_ScenarioExecuteListAction.
    /// </summary>
    public partial class Resource_View_Action_ScenarioExecuteListAction : SSCPage
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// The page name
        /// </summary>
        private static readonly string pageName = typeof(Resource_View_Action_ScenarioExecuteListAction).Name;

        /// <summary>
        /// The table view id
        /// </summary>
        private const string tableViewId = "scenarioexecutelisttable";

        #region Properties

        /// <summary>
        /// Gets the profile.
        /// </summary>
        /// <value>The profile.</value>
        protected ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)this.Context.Profile;
            }
        }

        /// <summary>
        /// Gets the application instance.
        /// </summary>
        /// <value>The application instance.</value>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        #endregion

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            Hashtable ht = new Hashtable();
            SSCTableView tableView = null;
            // Each branch writes its own JSON to the response. A missing or unknown action only
            // logs a warning and writes nothing, so the client receives an empty body.
            switch (Request["action"])
            {
                case "show":

                    PageInit();

                    break;

                case "gettablebystatus":

                    // The request lands on page 1 whether 1 or null is passed, because the
                    // fallback TableParameters is built with page 1. The delegate can still
                    // replace that page when a group or computer search is active.
                    tableView = GetScenarioExecuteListTableViewByStatus(1);
                    ht.Add(tableViewId, tableView);

                    Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(ht));

                    break;

                // Both refresh variants share one branch and pass null, so the page comes from the
                // default TableParameters.
                case "refresh":
                case "autorefresh":

                    tableView = GetScenarioExecuteListTableViewByStatus(null);
                    ht.Add(tableViewId, tableView);

                    Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(ht));

                    break;

                default:

                    // A null action is logged as the literal text "null" rather than as an empty
                    // value.
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Pages the init.
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);

            // Every value for the show response is collected in this table and serialized once at
            // the end.
            Hashtable ht = new Hashtable();
            string nowString = Message.DPM.Global.Title_ScenarioExecList;
            // Without "from", the breadcrumb is derived from the tree node id alone. With it, the
            // breadcrumb also contains the originating computer's name, linked to its detail view,
            // followed by this page's title.
            if (string.IsNullOrEmpty(Request["from"]))
            {
                ht.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
                ht.Add("from", false);
            }
            else
            {
                string computerIDValue = Request["extensionData"];
                // The computer identifier must arrive in extensionData. When it is missing, the
                // request fails with InternalOperationException before any API call is made.
                if (string.IsNullOrEmpty(computerIDValue))
                {
                    logger.Error("computerID is null");
                    throw new InternalOperationException(7890);
                }
                // The computer is looked up with the cached power status, not a live query.
                IComputerInfo computerInfo =
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(
                    new ComputerIdentifier(computerIDValue), GetPowerStatusKind.CACHE, false);

                // Builds the composite key "UUID:MAC". For example, UUID "U1" and MAC "00-11" give
                // "U1:00-11". ConvertToCell builds the same format for each row's detail link in
                // column 0.
                string computerIDSub = computerInfo.MachineInfo.UUID + ":" + computerInfo.MachineInfo.PrimaryMACAddress.MacValue;
                string detailUrl = DPMUtility.GetActinSelectedUrl(computerInfo.MachineInfo.ComputerName, Request["parentID"], computerIDSub,
                    "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");

                ht.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], computerInfo.MachineInfo.ComputerName, detailUrl, nowString, "void(0)"));
                ht.Add("from", true);
            }

            // These filters default to empty strings, so a parameter that is absent or empty means
            // no group or computer filter.
            string groupName = string.Empty;
            string uuid = string.Empty;
            string macaddress = string.Empty;
            if (!string.IsNullOrEmpty(Request["groupName"]))
            {
                groupName = Request["groupName"];
            }
            if (!String.IsNullOrEmpty(Request["uuid"]))
            {
                uuid = Request["uuid"];
            }
            if (!string.IsNullOrEmpty(Request["mac"]))
            {
                macaddress = Request["mac"];
            }

            SnrExeListSearchConditions conditions = null;
            // Saved conditions are reused only when all three hold: the cookie exists, its value
            // names this list, and the session entry has the expected type. Otherwise fresh
            // defaults are built from the request.
            if ((Request.Cookies["cookie_savepagestatus"] != null) &&
                ("scenarioexecutelist".Equals(Request.Cookies["cookie_savepagestatus"].Value)) &&
                (Session["ScenarioExecuteListAction_SearchConditions"] is SnrExeListSearchConditions))
            {
                conditions = Session["ScenarioExecuteListAction_SearchConditions"] as SnrExeListSearchConditions;
            }
            else
            {
                var status = 0;
                // TryParse leaves status at 0 on missing or non-numeric input, which selects the
                // all-statuses option in the combo below.
                int.TryParse(Request["status"], out status);
                // When a group name is given, the initial sort is column 3, which is the
                // group-name heading in the table head. Otherwise the sort is column 0, the
                // computer name.
                int sortColumn = string.IsNullOrEmpty(groupName) ? 0 : 3;

                conditions = new SnrExeListSearchConditions(
                               status, new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, sortColumn, true));
            }

            //Display Count ComboBox
            SSCMenu combBox = DPMUtility.CreateDisplayCountCombBox("displayCountCombBox", conditions.TableParameters.MaxRows);
            // The combo box preselects the saved or default row count, so it agrees with the table
            // built below.
            ht.Add("computerDisplayCountCombBox", combBox);

            //Status ComboBox
            string name = "statusFilter";
            // Options and values pair up by index: "0" with all, "1" with normal and "2" with
            // error. The selected value is the status as a string, so a status outside 0–2 matches
            // no option.
            string[] options = new string[] { GetLocalResourceObject("Text_AllStatus") as string, GetLocalResourceObject("Text_NormalStatus") as string, GetLocalResourceObject("Text_ErrorStatus") as string };
            string[] values = new string[] { "0", "1", "2" };
            var selectedValue = conditions.Status;
            SSCMenu stateComb = CommonUtility.CreateActionCombBox(name, options, values, selectedValue.ToString());
            ht.Add("statusFilterComboBox", stateComb);

            //Query
            TableMultiPageSortDelegate showTableDelegate = GetScenarioExecuteListTableViewDelegate;
            // The saved array layout [request id, status, group name, computer identifier] must
            // keep exactly four slots. GetScenarioExecuteListTableViewByStatus and the delegate
            // both test the length before using any slot.
            DPMUtility.SaveTableViewHandler(tableViewId, showTableDelegate, new object[] { Request["id"], conditions.Status, groupName, new ComputerIdentifier(uuid, macaddress) });
            // Builds the first page immediately with the paging values of the chosen conditions,
            // either restored or default.
            SSCTableView ssctableview = GetScenarioExecuteListTableViewDelegate(TableViewOperation.Init, tableViewId, conditions.TableParameters.MaxRows, conditions.TableParameters.CurrentPage, conditions.TableParameters.SortColumn, conditions.TableParameters.IsAsc);
            ht.Add(tableViewId, ssctableview);

            //メンテナンス情報 - menu
            SSCMenu configuration = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioExecuteList", "Configuration", CurrentLicenseValue, Messages.ResourceManager);
            ht.Add("ConfigurationMenu", configuration);

            EnvironmentInfo environmentInfo = DpmAPIManager.GetAPI(Session.SessionID).Environment;
            ht.Add("Update", environmentInfo.Update);
            ht.Add("UpdateInterval", environmentInfo.UpdateInterval);

            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(ht));
            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }

        /// <summary>
        /// Gets the scenario execute list table view by status.
        /// </summary>
        /// <param name="currentPage">The current page.</param>
        /// <returns>SSCTableView.</returns>
        private SSCTableView GetScenarioExecuteListTableViewByStatus(int? currentPage)
        {
            logger.DebugFormat("Enter : {0} :: GetScenarioExecuteListTableViewByStatus", pageName);

            // The row count comes from the request. Sort is fixed to column 0 ascending, so a
            // status change or refresh drops any column sort the user chose.
            var maxRow = DPMUtility.GetTableDisplayCount(Request["maxRow"]);
            TableParameters tableParameters = new TableParameters(tableViewId, maxRow, 1, 0, true);

            var status = 0;
            int.TryParse(Request["status"], out status);

            // Writes the requested status into slot 1 of the registered parameter array. The
            // length check skips the write when nothing is registered or the shape differs. In
            // that case the delegate builds its own fallback from the request status.
            object[] groupParameter = DPMUtility.GetTableViewParameters(tableViewId) as object[];
            if ((groupParameter != null) && (groupParameter.Length == 4))
            {
                groupParameter[1] = status;
            }

            SSCTableView tableView = GetScenarioExecuteListTableViewDelegate(TableViewOperation.Init, tableViewId, tableParameters.MaxRows, (!currentPage.HasValue) ? tableParameters.CurrentPage : currentPage.Value, tableParameters.SortColumn, tableParameters.IsAsc);
            logger.DebugFormat("Exit : {0} :: GetScenarioExecuteListTableViewByStatus", pageName);

            return tableView;
        }


        /// <summary>
        /// Gets the scenario execute list table view.
        /// </summary>
        /// <param name="tableViewOperation">The table view operation.</param>
        /// <param name="tableViewId">The table view id.</param>
        /// <param name="maxRows">The max rows.</param>
        /// <param name="currentPage">The current page.</param>
        /// <param name="sortColumn">The sort column.</param>
        /// <param name="isAsc">if set to <c>true</c> [is asc].</param>
        /// <returns>SSCTableView.</returns>
        private SSCTableView GetScenarioExecuteListTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            logger.DebugFormat("Enter : {0} :: GetScenarioExecuteListTableViewDelegate", pageName);

            int[] original = new int[] { 2, 8, 3, 1, 5, 7, 10 };
            // Maps the visible column index, together with the sort direction, through this table
            // into the sort key that is sent to the API.
            int converted = DPMUtility.GetCurrentColumnSortKey(original, sortColumn, isAsc);
            // Converts the page number and page size into the starting row number the API expects.
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);

            object[] groupParameter = DPMUtility.GetTableViewParameters(tableViewId) as object[];
            // When no four-slot parameter array is available, a fallback in the same layout is
            // built from the request id and request status, with empty group and computer filters.
            if ((groupParameter == null) || (groupParameter.Length != 4))
            {
                int requestStatus = 0;
                int.TryParse(Request["status"], out requestStatus);
                groupParameter = new object[] { Request["id"], requestStatus, string.Empty, new ComputerIdentifier(string.Empty, string.Empty) };
            }
            string requestId = groupParameter[0] as string;
            // This is an unboxing cast, so slot 1 must hold an int. Both writers of the array
            // store an int there.
            int status = (int)groupParameter[1];
            string researchGroupName = groupParameter[2] as string;
            ComputerIdentifier researchComputerIdentifier = groupParameter[3] as ComputerIdentifier;
            // The group and computer filter slots are cleared right after they are read. A later
            // call that receives this same array therefore queries without those filters.
            groupParameter[2] = string.Empty;
            groupParameter[3] = new ComputerIdentifier(string.Empty, string.Empty);

            ComputerListInfo info =
                DpmAPIManager.GetAPI(Session.SessionID).Execute.GetScenarioProgressInfo(
                status, converted, maxRows, beginNumber, researchGroupName, researchComputerIdentifier);

            //依頼Idで依頼結果がない場合は、nullで返ってくる、その場合は空のデータを作成して画面に返す。
            if (info == null)
            {
                logger.WarnFormat("{0} :: GetScenarioExecuteListTableViewDelegate, GetScenarioProgressInfo is null.", pageName);
                info = new ComputerListInfo();
            }

            // When a group or computer filter was given, the page number reported by the API
            // replaces the requested one. For example, a request for page 1 with PageNum 3 in the
            // result renders page 3.
            if (!string.IsNullOrEmpty(researchGroupName) 
                || ((researchComputerIdentifier != null) && 
                (!string.IsNullOrEmpty(researchComputerIdentifier.UUID) || !string.IsNullOrEmpty(researchComputerIdentifier.MACAddress))))
            {
                currentPage = info.PageNum;
            }

            // Copies the result list into an array for SetObjects. An empty result gives a
            // zero-length array and an empty table.
            IComputerInfo[] computers = new IComputerInfo[info.ComputerList.Count];
            info.ComputerList.CopyTo(computers, 0);

            SSCTableView listTableView = new SSCTableView();
            // Eight columns, eight headings and eight widths must stay in step with
            // ConvertToCell's cases 0–7. Changing one requires changing all four.
            ScenarioListTableModel model = new ScenarioListTableModel(8, requestId) { head = DPMUtility.CreateTableHeadRow(new string[] {
                    Messages.Text_ComputerName,
                    Messages.Text_IPAddress,
                    Messages.Text_MACAddress,
                    Messages.Text_GroupName,
                    Messages.Text_ScenarioName,
                    Messages.Text_Status,
                    Messages.Text_ExecuteStatus,
                    Messages.Text_Detail
                },
                new string[] { "17%", "13%", "15%", "13%", "13%", "10%", "13%", "6%" })
            };

            model.SetObjects(computers);
            // Sorts the returned rows locally by the unmapped column index, after the API has
            // already ordered them by the converted key.
            model.Sort(sortColumn, isAsc);
            // CountAll, not the number of rows returned, sets the pager's total.
            listTableView = DPMUtility.CreateSSCTableView(model, maxRows, info.CountAll, currentPage);

            CommonUtility.SaveDetailTableView(listTableView, tableViewId);

            // The stored conditions keep only the status. Row count, page and sort are reset to
            // defaults, so a cookie-driven restore in PageInit brings back the status filter but
            // starts again on page 1 sorted by column 0.
            TableParameters parameters = new TableParameters(
              tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            SnrExeListSearchConditions conditions = new SnrExeListSearchConditions(status, parameters);
            Session["ScenarioExecuteListAction_SearchConditions"] = conditions;

            logger.DebugFormat("Exit : {0} :: GetScenarioExecuteListTableViewDelegate", pageName);
            return listTableView;
        }

        /// <summary>
        /// Class ScenarioListTableModel.
        /// </summary>
        private class ScenarioListTableModel : SSCTableModel
        {
            /// <summary>
            /// The manager info
            /// </summary>
            private IDpmManagerInfo managerInfo;
            /// <summary>
            /// The request id is copied into every detail link so the detail page can show results
            /// for the same request.
            /// </summary>
            private string requestId = string.Empty;

            private string optionsFormat = string.Empty;

            /// <summary>
            /// Initializes a new instance of the <see cref="ScenarioListTableModel" /> class.
            /// </summary>
            /// <param name="columnCount">The column count.</param>
            /// <param name="requestId">The request id.</param>
            public ScenarioListTableModel(int columnCount, string requestId)
                : base(columnCount, Common.Serialize.TableModelType.NORMAL)
            {
                this.requestId = requestId;
                // The manager info is read from the current HttpContext session. The model must
                // therefore be built inside a request. Columns 0 and 3 use it to form tree node
                // ids.
                managerInfo = DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).ActiveDpmServer;
                // Doubled braces become literal braces under string.Format. The {0} placeholder
                // takes a status and {1} takes a page.
                optionsFormat = "{{parameters:{{status:\"{0}\",page:\"{1}\"}},actionParameters:{{status:\"{0}\",page:\"{1}\"}}}}";
            }

            /// <summary>
            /// Converts to cell.
            /// </summary>
            /// <param name="obj">The object.</param>
            /// <param name="column">The column.</param>
            /// <returns>SSCTableCell.</returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // An object that is not an IComputerInfo logs a warning and returns null instead
                // of a cell.
                if (obj is IComputerInfo)
                {
                    SSCTableCell cell = new SSCTableCell();
                    IComputerInfo computer = obj as IComputerInfo;

                    switch (column)
                    {
                        case 0:
                            // Column 0 links to the computer's detail. The tree node id is taken
                            // from the computer's group, the detail URL is keyed by "UUID:MAC",
                            // and the result is wrapped so the client switches to the Resource
                            // perspective before opening it.
                            string treeNodeId = DPMUtility.CreateTreeNodeId(managerInfo.ID, computer.MachineInfo.GroupName, TreeNodeType.ComputerGroup);
                            string computerIDSub = computer.MachineInfo.UUID + ":" + computer.MachineInfo.PrimaryMACAddress.MacValue;
                            string pageUrl = DPMUtility.GetActinJumpUrl(computer.MachineInfo.ComputerName, treeNodeId, computerIDSub,
                                "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");
                            string jumpUrl = DPMUtility.GetChangePerspectiveAndOpenDetailViewUrl("Resource",
                                treeNodeId, pageUrl, "true", "null");

                            cell = ComputerUtility.CreateComputerNameImageLinkCell(computer, jumpUrl);
                            break;
                        case 1:
                            cell = SSCTableCell.CreateTextCell(computer.MachineInfo.CommunicationIP);
                            break;
                        case 2:
                            cell = SSCTableCell.CreateTextCell(computer.MachineInfo.PrimaryMACAddress.MacValue);
                            break;
                        case 3:
                            string test = DPMUtility.CreateTreeNodeId(managerInfo.ID, computer.MachineInfo.GroupName, TreeNodeType.ComputerGroup);
                            // After Format, a node id such as "N" yields
                            // function(){Utility.openDetailView("N");}. That function string
                            // becomes the link target for the group name.
                            string clickValue = "function(){{Utility.openDetailView(\"{0}\");}}";
                            string clickvalue = string.Format(clickValue, test);
                            string getUrl = DPMUtility.GetChangePerspectiveAndOpenDetailViewUrl("Resource",
                                        test, clickvalue, "true", "null");
                            cell = SSCTableCell.CreateLinkCell(computer.MachineInfo.GroupName, getUrl);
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
                            // A detail link is considered only for C2D or UPDATE scenarios whose
                            // status is not UNDEFINED. Every other row gets a blank centered cell.
                            // CreateDetailCell can still return a blank cell for DISCOVER.
                            if (computer.MachineInfo.IsEqualScenarioType(ScenarioType.C2D) ||
                                computer.MachineInfo.IsEqualScenarioType(ScenarioType.UPDATE))
                            {
                                if (computer.MachineInfo.iStatus != ComputerStatus.UNDEFINED)
                                    cell = CreateDetailCell(computer);
                                else
                                    cell = CreateDisableDetailCell();
                            }
                            else
                            {
                                cell = CreateDisableDetailCell();
                            }
                            break;
                    }
                    // Column indexes outside 0–7 return the empty cell created above rather than
                    // null.
                    return cell;
                }

                Resource_View_Action_ScenarioExecuteListAction.logger.WarnFormat("{0}.ScenarioListTableModel :: ConvertToRows, Object is Not IComputerInfo Type.",
                    Resource_View_Action_ScenarioExecuteListAction.pageName);
                return null;
            }

            /// <summary>
            /// Creates the execute status cell.
            /// </summary>
            /// <param name="computer">The computer.</param>
            /// <returns>SSCTableCell.</returns>
            private SSCTableCell CreateExecuteStatusCell(IComputerInfo computer)
            {
                Resource_View_Action_ScenarioExecuteListAction.logger.DebugFormat("Enter : {0}.ScenarioListTableModel :: CreateExecuteStatusCell",
                    Resource_View_Action_ScenarioExecuteListAction.pageName);

                int progress = computer.MachineInfo.ProgressStatus;
                // The raw progress value is handed straight to the progress cell, with no range
                // check here.
                SSCTableCell cell = SSCTableCell.CreateProgressCell(progress);

                Resource_View_Action_ScenarioExecuteListAction.logger.DebugFormat("Exit : {0}.ScenarioListTableModel :: CreateExecuteStatusCell",
                    Resource_View_Action_ScenarioExecuteListAction.pageName);
                return cell;
            }

            /// <summary>
            /// Creates the detail cell.
            /// </summary>
            /// <param name="computerInfo">The computer info.</param>
            /// <returns>SSCTableCell.</returns>
            private SSCTableCell CreateDetailCell(IComputerInfo computerInfo)
            {

                Resource_View_Action_ScenarioExecuteListAction.logger.DebugFormat("Enter : {0}.ScenarioListTableModel :: CreateDetailCell",
                    Resource_View_Action_ScenarioExecuteListAction.pageName);

                SSCTableCell cell = new SSCTableCell();
                // A null computer falls through and returns an empty default cell, not the blank
                // centered one.
                if (computerInfo != null)
                {
                    string treeNodeId = string.Empty;
                    string actionUrl = string.Empty;
                    KeyValuePair<string, object>[] encodeParam = null;

                    // Computers in DISCOVER status get a blank cell instead of a link to the
                    // backup/restore execution list.
                    if (computerInfo.MachineInfo.iStatus != ComputerStatus.DISCOVER)
                    {
                        treeNodeId = "Resource/View/BackupRestoreExeList.aspx";
                        actionUrl = "Resource/View/Action/BackupRestoreExeListAction.aspx";

                        // The same parameter array is passed twice to GetOpenSettingViewUrl, once
                        // as its settings parameters and once as its action parameters. The uuid
                        // and macaddress values identify the computer on the target page.
                        encodeParam = new KeyValuePair<string, object>[]
                        {
                                new KeyValuePair<string, object>("id",this.requestId),                        
                                new KeyValuePair<string, object>("action","show"),
                                new KeyValuePair<string, object>("scenarioName",computerInfo.MachineInfo.Scenario),
                                new KeyValuePair<string, object>("uuid",computerInfo.MachineInfo.UUID),
                                new KeyValuePair<string, object>("macaddress",computerInfo.MachineInfo.PrimaryMACAddress.MacValue)
                        };
                        cell = SSCTableCell.CreateAlignCenterLinkCell(Messages.Text_DetailLink, DPMUtility.GetOpenSettingViewUrl(treeNodeId, actionUrl, encodeParam, encodeParam));
                    }
                    else
                    {
                        cell = CreateDisableDetailCell();
                    }
                }

                Resource_View_Action_ScenarioExecuteListAction.logger.DebugFormat("Exit : {0}.ScenarioListTableModel :: CreateDetailCell",
                    Resource_View_Action_ScenarioExecuteListAction.pageName);
                return cell;
            }

            /// <summary>
            /// Creates the disable detail cell.
            /// </summary>
            /// <returns>SSCTableCell.</returns>
            private SSCTableCell CreateDisableDetailCell()
            {
                Resource_View_Action_ScenarioExecuteListAction.logger.DebugFormat("Enter : {0}.ScenarioListTableModel :: CreateDisableDetailCell",
                    Resource_View_Action_ScenarioExecuteListAction.pageName);

                // The blank cell keeps the same centered alignment as the link it stands in for.
                SSCTableCell cell = SSCTableCell.CreateAlignCenterTextCell(string.Empty);

                Resource_View_Action_ScenarioExecuteListAction.logger.DebugFormat("Exit : {0}.ScenarioListTableModel :: CreateDisableDetailCell",
                    Resource_View_Action_ScenarioExecuteListAction.pageName);
                return cell;
            }
        }

        /// <summary>
        /// Class SnrExeListSearchConditions.
        /// </summary>
        private class SnrExeListSearchConditions
        {
            /// <summary>
            /// The status
            /// </summary>
            private int status;
            /// <summary>
            /// The table parameters
            /// </summary>
            private TableParameters tableParameters;

            /// <summary>
            /// Gets the status.
            /// </summary>
            /// <value>The status.</value>
            public int Status
            {
                get
                {
                    return status;
                }
            }

            /// <summary>
            /// Gets the table parameters.
            /// </summary>
            /// <value>The table parameters.</value>
            public TableParameters TableParameters
            {
                get
                {
                    return tableParameters;
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="SnrExeListSearchConditions" /> class.
            /// </summary>
            /// <param name="status">The status.</param>
            /// <param name="tableParameters">The table parameters.</param>
            public SnrExeListSearchConditions(int status, TableParameters tableParameters)
            {
                // Both fields are set only here and exposed through getters alone. Changing the
                // conditions therefore means creating a new instance, as the table delegate does
                // before storing one in session.
                this.status = status;
                this.tableParameters = tableParameters;
            }
        }
    }
}
