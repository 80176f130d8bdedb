/*
 * Handles the AJAX requests of one computer-group page. Page_Load reads Request["action"], runs
 * the matching group or machine operation through the session's DPM API, and writes a Hashtable of
 * results back as JSON. Most actions finish by rebuilding the subgroup table (createGroupTable) or
 * the machine table (createComputerTable); each table's view, and for machines its paging
 * delegate, is saved under a table id so it can be looked up again. ComputerListOneTableModel
 * draws the machine rows and BaseInfoTableModel draws the group summary. CSV export takes three
 * requests (prepare, poll, download) through RequestComputerData, which pairs machines with server
 * log entries and sends a quoted CSV file instead of JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Business;
using System.Web;
using System.Web.Security;
using System.Collections;
using log4net;
using WebConsole.Common.Util;
using WebConsole.Dpm.WebPage;
namespace WebConsole.Dpm.WebPage
{
    public class Resource_Computer_Action_ComputerGroupAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        #region Definition Member
        /// <summary>
        /// logger
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// The UserProfile of the login user.
        /// </summary>
        protected new ProfileCommon Profile
        {
            // Hides the base property with a typed view of the same Context.Profile object; the
            // cast throws InvalidCastException if the profile is not a ProfileCommon.
            get { return (ProfileCommon)Context.Profile; }
        }

        /// <summary>
        /// The Application of the current Session.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            // Same pattern as Profile: a typed cast of Context.ApplicationInstance, which throws
            // if the application object is of another type.
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #endregion
        #region Page

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {

            //Enter
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            // The request and this class's logger go to the dump helper before any parameter is
            // read, so the request is recorded even when the action later throws.
            DPMUtility.DumpHttpReuest(Request, logger);
            // Collects every result for the one JSON response. Hashtable.Add throws
            // ArgumentException on a repeated key, so within one action each key may be added only
            // once, including "grouplisttable" and "machinelisttable", which the table helpers
            // add.
            Hashtable serializerData = new Hashtable();
            // Request["id"] is the encoded tree node id and groupId is the resource id taken from
            // it. Both forms are used below: groupId for API calls, and the raw id for links, row
            // models and tree lookups.
            string groupId = DPMUtility.GetObjectResourceId(Request["id"]);
            ComputerUtility computerUtility = new ComputerUtility();
            string action = Request["action"];

            // Each case either fills serializerData and breaks, so that the JSON write after the
            // switch runs, or, for the export steps, returns early because RequestComputerData
            // writes the response itself. An exception thrown in a case leaves Page_Load before
            // anything is written.
            switch (action)
            {
                // Initial page load: builds everything the page shows, including five menus
                // filtered by CurrentLicenseValue and both tables.
                case "show":
                    serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
                    serializerData.Add("groupDisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("groupDisplayCountCombBox"));
                    serializerData.Add("machineDisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
                    // groupInfo is fetched once and reused for the summary table and for the name
                    // and parent fields added at the end of this case.
                    IGroupInfo groupInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.GetGroup(groupId);

                    serializerData.Add("baseinformationtable", InitBaseInfoTable(groupInfo));

                    SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerGroup", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("ConfigurationMenu", menu);

                    menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerGroup", "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("ResourceMenu", menu);

                    SSCMenu popMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerGroup", "MachinePopMenu", CurrentLicenseValue,Resources.Messages.ResourceManager);
                    serializerData.Add("machineActionComboBox", popMenu);

                    SSCMenu linkMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerGroup", "MachineLinkMenu", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("machineLinkMenu", linkMenu);

                    SSCMenu groupActionMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerGroup", "GroupPopMenu", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("groupActionComboBox", groupActionMenu);

                    // These two calls add the "grouplisttable" and "machinelisttable" keys, so
                    // neither key may be added again elsewhere in this case.
                    createGroupTable(serializerData, groupId);
                    createComputerTable(serializerData, groupId);
                    serializerData.Add("groupName", groupInfo.Name);
                    serializerData.Add("groupID", groupInfo.Id);
                    serializerData.Add("parentGroup", groupInfo.ParentGroupName);
                    serializerData.Add("parentGroupId", groupInfo.ParentGroupId);
                    break;

                // Computes the tree node the client should show after the deletion, and only then
                // deletes the group. If DeleteGroup throws, nothing is written, GroupListID
                // included.
                case "delete":
                    string GroupListID = String.Empty;
                    string parentGroup = Request["parentGroup"];
                    // A parentGroup of "0" points the result at the computer-group list node; any
                    // other value is taken as the parent group's id and points at that group's
                    // node. Both node ids are built under the same manager node that Request["id"]
                    // belongs to.
                    if ("0".Equals(parentGroup))
                    {
                        GroupListID = WebConsole.Dpm.Util.DPMUtility.CreateTreeNodeId(
                        WebConsole.Dpm.Util.DPMUtility.GetManagerTreeNodeId(Request["id"]),
                        "00000001",
                        WebConsole.Dpm.Business.TreeNodeType.ComputerGroupList);
                    }
                    else
                    {
                        GroupListID = WebConsole.Dpm.Util.DPMUtility.CreateTreeNodeId(
                        WebConsole.Dpm.Util.DPMUtility.GetManagerTreeNodeId(Request["id"]),
                        parentGroup,
                        WebConsole.Dpm.Business.TreeNodeType.ComputerGroup);
                    }
                    serializerData.Add("GroupListID", GroupListID);
                    Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteGroup(groupId);
                    break;

                // Only checks whether the machine may be edited. When it may, the response is an
                // empty JSON object; when it may not, the request ends with the edit error
                // message.
                case "editmachine":
                    // extensionData holds a single uuid:mac string, which ComputerIdentifier
                    // parses.
                    string uuidmac = Request["extensionData"];
                    ComputerIdentifier computerId = new ComputerIdentifier(uuidmac);
                    IComputerInfo computerInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(computerId, GetPowerStatusKind.GetOnlyConfigPowerStatus, true);
                    // A machine in any of these seven scenario or auto-update states is refused.
                    // Every other state passes.
                    if (computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.SCENARIOWAITING
                    || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.SCENARIORUNNING
                    || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.RETRY_WAITING
                    || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.AUTOUPDATERUNING
                    || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.SCENARIOERROR
                    || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.REBOOTFORSTARTSCENARIO
                    || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.NOTIFYRESTARTAU)
                    {
                        throw new InternalOperationException(Resources.Messages.Msg_Error_EditMachine);
                    }
                    break;

                // Force-deletes the checked subgroups, then rebuilds the subgroup list of the
                // group named in parentGroup rather than of groupId.
                case "deletedirectgroup":
                    // Request["selected"] is a comma-separated id list; for "a,b" both groups go
                    // to DeleteGroup in a single call.
                    string[] groups = Request["selected"].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (groups.Length > 0)
                    {
                        List<string> ids = groups.ToList<string>();
                        Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteGroup(ids, OperateMode.Force);
                        createGroupTable(serializerData, Request["parentGroup"]);
                    }
                    else
                    {
                        logger.Error("Parameter is null");
                        throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                    }
                    break;

                // Both labels share one body. The action string itself is handed to
                // SetSelectedComputerPowerState to choose the power operation, so these labels
                // must match the names it accepts.
                case "poweron":
                case "shutdown":
                    computerUtility.SetSelectedComputerPowerState(action, Request["selected"]);
                    createComputerTable(serializerData, groupId);
                    break;
                //Scenario Action
                case "dispatchsnr":
                case "stopsnr":
                case "removeerror":
                case "executesnr":
                case "removeinterrupt":
                    // All five scenario actions pass the action name, the comma-separated
                    // selection and groupId to ScenarioAction, then redraw the machine table so
                    // the new states show.
                    computerUtility.ScenarioAction(action, Request["selected"], groupId);
                    createComputerTable(serializerData, groupId);
                    break;

                case "deletecomputer":
                    // Deletes the selected machines and redraws the machine table of groupId.
                    computerUtility.DeleteSeletedComputer(Request["selected"]);
                    createComputerTable(serializerData, groupId);
                    break;

                // Like "show" but without menus or name fields. The network and auto-update blocks
                // are added as separate keys, built from the same freshly fetched groupInfo.
                case "refresh":
                    groupInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.GetGroup(groupId);
                    serializerData.Add("baseinformationtable", InitBaseInfoTable(groupInfo));
                    serializerData.Add("network", GroupUtility.InitNetWork(new NetworkInfo(groupInfo.Network, groupInfo.DefaultGateway, groupInfo.SubnetMask)));
                    serializerData.Add("autoupdate", GroupUtility.InitAutoUpdate(groupInfo.AUTimeSettingInfo));
                    createGroupTable(serializerData, groupId);
                    createComputerTable(serializerData, groupId);
                    break;

                case "movecomputer":
                    // Returns the whole computer-group tree for the move dialog; the "delayLoad"
                    // case fills in branches on demand.
                    SSCTree tree = GroupUtility.GetCMPGroupTree();
                    serializerData.Add("tree", tree);
                    break;

                case "delayLoad":
                    // Uses the raw Request["id"] of the node being expanded, not groupId.
                    serializerData.Add("subTree", GroupUtility.GetSubCMPGroupTree(Request["id"]));
                    break;

                // Moves the listed machines into the chosen group. If the chosen group is the
                // current one, the request is refused before any API call.
                case "submit_movecomputer":
                    string selGroupId = DPMUtility.GetObjectResourceId(Request["selGroupID"]);
                    if (selGroupId.Equals(groupId))
                    {
                        throw new InternalOperationException(Resources.Messages.Msg_Error_InvalidateSelectForMove);
                    }
                    string com = Request["computers"];
                    // computers is a comma-separated list of uuid:mac strings, one
                    // ComputerIdentifier per entry.
                    string[] computers = com.Split(',');
                    List<ComputerIdentifier> moveComList = new List<ComputerIdentifier>();
                    foreach (string com2 in computers)
                    {
                        ComputerIdentifier c1 = new ComputerIdentifier(com2);
                        moveComList.Add(c1);
                    }
                    Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.MoveComputer(
                        selGroupId,
                        moveComList,
                        false);
                    // Both tables are rebuilt because the moved machines drop out of this group's
                    // machine list.
                    createComputerTable(serializerData, groupId);
                    createGroupTable(serializerData, groupId);
                    break;

                // Checks every selected machine before any scenario is assigned. The first machine
                // in a blocked state ends the request with its display name in the message. If all
                // machines pass, the selection is echoed back unchanged as uuidMac.
                case "applysnr":

                    string[] scenarios = Request["selected"].Split(',');

                    for (int i = 0; i < scenarios.Length; i++)
                    {
                        ComputerIdentifier comIdentifer = new ComputerIdentifier(scenarios[i]);
                        // Fetched one machine per call, so a selection of n machines costs n
                        // server requests.
                        IComputerInfo computer = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.GetTargetInfo(comIdentifer.UUID, comIdentifer.MACAddress, GetPowerStatusKind.GetOnlyConfigPowerStatus, 1);
                        switch (computer.MachineInfo.SnrAuStatus)
                        {
                            case SnrAuStatus.AUTOUPDATERUNING:
                            case SnrAuStatus.STATUSKINDERROR:
                            case SnrAuStatus.SCENARIORUNNING:
                            case SnrAuStatus.SCENARIOWAITING:
                                throw new InternalOperationException(String.Format(Resources.Messages.Msg_Error_CannotAssignScenario, ComputerUtility.GetComputerDisplayName(computer)));
                        }
                    }
                    serializerData.Add("uuidMac", Request["selected"]);
                    break;

                // This case and the next do nothing but redraw one table each: the machine table
                // here, and the subgroup table below.
                case "getdeleteerrormachines":
                    createComputerTable(serializerData, groupId);
                    break;

                case "getdelerrorgroups":
                    createGroupTable(serializerData, groupId);
                    break;

                case "checkshwSenario":
                    // A missing or empty scenarios parameter is checked as an empty string rather
                    // than null.
                    string seniarios = String.IsNullOrEmpty(Request["scenarios"]) ? string.Empty : Request["scenarios"];
                    string seniario = seniarios;

                    // A name that CheckHWScenarioName rejects ends the request with error 7932 and
                    // the message looked up for that number.
                    if (!CommonUtility.CheckHWScenarioName(seniario))
                    {
                        string message = ErrorMessage.GetErrorMessage(7932);
                        throw new OperationException(7932, message);
                    }
                    break;

                // Sends the auto-update notice to the selected machines. The break sits inside the
                // if and the else throws, so control never reaches the next case label, which C#
                // requires.
                case "autoupdatenotify":
                    string selected = Request["selected"];

                    if (!String.IsNullOrEmpty(Request["selected"]))
                    {
                        string[] uuidmacs = selected.Split(',');

                        List<ComputerIdentifier> uuidmacList = new List<ComputerIdentifier>();
                        foreach (string uuidmac1 in uuidmacs)
                        {
                            ComputerIdentifier computerid = new ComputerIdentifier(uuidmac1);
                            uuidmacList.Add(computerid);
                        }

                        // Every argument except the machine list is fixed for this action.
                        Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.PackageExecuteOfCMP(
                            false,
                            uuidmacList,
                            "-1",
                            ReflectSign.Deliver
                            );
                        createComputerTable(serializerData, groupId);
                        break;
                    }
                    else
                    {
                        logger.Error("Parameter is null");
                        throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                    }
                // Starts gathering export data for groupId. The session id goes to PerpareData,
                // and GetDataCore later uses its parameter as a session id. The response comes
                // from RequestComputerData, so this case returns without the JSON write.
                case "PrepareExportData":
                    // Asynchronous processing
                    RequestComputerData requestComputerData = new RequestComputerData("ComputerGroupAction_ExportData", groupId);
                    requestComputerData.PerpareData(Session.SessionID);

                    // Exit
                    logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
                    return;

                case "QueryIsExportReady":
                    // Asynchronous processing
                    RequestComputerData requestComputerData2 = new RequestComputerData("ComputerGroupAction_ExportData", Request["id"]);
                    requestComputerData2.QueryIsReady();

                    // Exit
                    logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
                    return;

                case "export":
                    // Asynchronous processing
                    RequestComputerData requestComputerData3 = new RequestComputerData("ComputerGroupAction_ExportData", Request["id"]);
                    // Writes the finished data through ResponseDataCore as a CSV download.
                    requestComputerData3.ResponseData();

                    // Exit
                    logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
                    return;

                default:
                    // Unknown actions are logged and still answered, with an empty JSON object.
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            // Serializes every key added above into one response.
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));


            //Exit
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        #region Grouplist table

        /// <summary>
        /// create GroupList table
        /// </summary>
        /// <param name="serializerData"></param>
        /// <param name="parentGroupId"></param>
        /// <remarks></remarks>
        private void createGroupTable(Hashtable serializerData, string parentGroupId)
        {

            //Get the information of groupList from application
            IList<IGroupInfo> grouplist = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectGrpOfCMPGrp(
                parentGroupId);

            // All subgroups are fetched in one call and then paged here. The page size comes from
            // GetDefaultDisplayCount, and the page and sort settings come from TableParameters.
            TableParameters tableParameters = new TableParameters("grouplisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            SSCTableView tableView = GroupUtility.InitGroupListTable(Request["id"], grouplist, tableParameters.MaxRows, tableParameters.CurrentPage);
            // Sorts only the rows already placed in the model, using the column and direction from
            // tableParameters.
            tableView.tableModel.Sort(tableParameters.SortColumn, tableParameters.IsAsc);
            serializerData.Add("grouplisttable", tableView);

            // Saved under "grouplisttable", the same name that serves as its JSON key.
            CommonUtility.SaveDetailTableView(tableView, "grouplisttable");
        }
        #endregion

        #region MachineListTable
        /// <summary>
        /// Create machineListTable
        /// </summary>
        /// <param name="serializerData"></param>
        /// <param name="groupId"></param>
        /// <remarks></remarks>
        private void createComputerTable(Hashtable serializerData, string groupId)
        {
            logger.DebugFormat("Enter : {0}.createComputerTable", this.GetType().Name);
            // Unlike the group table, the machine table is fetched from the server one page at a
            // time through InitCMPListTableObj. Request["id"] is passed as the parent id for the
            // row links.
            TableParameters tableParameters = new TableParameters("machinelisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            SSCTableView tableView = InitCMPListTableObj(
                "machinelisttable",
                tableParameters.MaxRows,
                tableParameters.CurrentPage,
                tableParameters.SortColumn,
                tableParameters.IsAsc,
                groupId,
                Request["id"]);
            serializerData.Add("machinelisttable", tableView);
            logger.DebugFormat("Exit : {0}.createComputerTable", this.GetType().Name);
        }


        /// <summary>
        /// Initializes the Computer List of current group and sub group.
        /// </summary>
        /// <param name="tableViewId">The Id of the TableView.</param>
        /// <param name="maxRows">The Max Rows of the one page displayed.</param>
        /// <param name="currentPage">Current Serrial Number.</param>
        /// <param name="sortColumn">Sort Column No.</param>
        /// <param name="isAsc">If ascending display the result.</param>
        /// <param name="groupId">Group Id for search. The groupID of the current directory.</param>
        /// <param name="parentID">Page Parent Id for search. The groupID of the parent directory.</param>
        private SSCTableView InitCMPListTableObj(
            string tableViewId,
            int maxRows,
            int currentPage,
            int sortColumn,
            bool isAsc,
            string groupId,
            string parentID
            )
        {
            logger.Debug("Enter :ComputerUtility.InitCMPListTableObj");

            // The delegate and its parameters are stored under tableViewId before the first call,
            // because CMPTableDelegateMethod reads groupId and parentID back from that store
            // instead of taking them as arguments. If the two steps were swapped, the first call
            // would find no parameters.
            TableMultiPageSortDelegate sortDelegate = new TableMultiPageSortDelegate(CMPTableDelegateMethod);
            object[] delegateParameters ={ groupId, parentID };

            DPMUtility.SaveTableViewHandler(
                tableViewId,
                sortDelegate,
                delegateParameters);

            // The first build passes TableViewOperation.Init, but the delegate does not branch on
            // the operation, so every call builds the view the same way.
            SSCTableView tableView = CMPTableDelegateMethod(
                TableViewOperation.Init,
                tableViewId,
                maxRows,
                currentPage,
                sortColumn,
                isAsc
                );


            logger.Debug("Exit :ComputerUtility.InitCMPListTableObj");
            return tableView;
        }

        /// <summary>
        /// The Delegate method to return the SSCTableView for Computer Tables.
        /// </summary>
        /// <param name="tableViewOperation"></param>
        /// <param name="tableViewId">The Id of the TableView.</param>
        /// <param name="maxRows">Total Rows per page.</param>
        /// <param name="currentPage">The Serial No for the current page.</param>
        /// <param name="sortColumn">The Sort Column Index.</param>
        /// <param name="isAsc">If Order by Asc.</param>
        /// <returns>SSCTableView</returns>
        private SSCTableView CMPTableDelegateMethod(
            TableViewOperation tableViewOperation,
            string tableViewId,
            int maxRows,
            int currentPage,
            int sortColumn,
            bool isAsc
            )
        {
            // Server sort keys by visible column, in tableColList order: Name 2, IP 8, MAC 3,
            // Status 0, Power 0, ScenarioName 5, Edit 0. This array must change whenever columns
            // are added or reordered.
            int[] IsSortColumns = { 2, 8, 3, 0, 0, 5, 0 };
            int realSortColumn = DPMUtility.GetCurrentColumnSortKey(IsSortColumns, sortColumn, isAsc);

            //Calculate the Begin No for get data. For different pages the begin number are not the same.
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);

            // Index 0 is the resource groupId and index 1 the encoded parent id, in the order
            // InitCMPListTableObj stored them. Reading them uses HttpContext.Current rather than
            // the page's own Session.
            object[] delegateParameters = DPMUtility.GetTableViewParameters(tableViewId) as object[];
            // Fetches a single page of machines starting at beginNumber, ordered on the server by
            // realSortColumn. CountAll still carries the group's full total for the pager.
            ComputerListInfo list = Caltetix.Dpm.DpmAPIManager.GetAPI(
                System.Web.HttpContext.Current.Session.SessionID
                ).Resource.GetDirectCMPOfCMPGrp(
                    delegateParameters[0] as string,
                    beginNumber,
                    realSortColumn,
                    maxRows);

            // The row links need the encoded parent id; the constructor throws if it is null or
            // empty.
            SSCTableModel computerListTableModel = new ComputerListOneTableModel(delegateParameters[1] as string);

            //Create head of ListTable
            string[] computerListTableHead = GetComputerListTableHead();
            // Headings and widths go to CreateCheckBoxTableHeadRow together; add or move entries
            // in both arrays at once.
            string[] computerListTableHeadSize = GetComputerListTableHeadSize();
            computerListTableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(computerListTableHead, computerListTableHeadSize);

            //Set data for computerListTableModel 
            computerListTableModel.SetObjects(list.ComputerList.ToArray(), SetRowId(list.ComputerList));
            // Reorders only this page's rows, on top of the server-side ordering.
            computerListTableModel.Sort(sortColumn, isAsc);

            // The view is saved under tableViewId, next to the handler that InitCMPListTableObj
            // stored there.
            SSCTableView tableView = DPMUtility.CreateSSCTableView(computerListTableModel, maxRows, list.CountAll, currentPage);
            CommonUtility.SaveDetailTableView(tableView, tableViewId);

            return tableView;
        }

        /// <summary>
        /// Get the Computer Heading.
        /// </summary>
        /// <returns>></returns>
        private string[] GetComputerListTableHead()
        {
            // The order must match tableColList in ComputerListOneTableModel and the IsSortColumns
            // array.
            string[] computerListTableHead ={         
                    Resources.Messages.Text_Name,
                    Resources.Messages.Text_IPAddress,
                    Resources.Messages.Text_MACAddress,
                    Resources.Messages.Text_Status,
                    Resources.Messages.Text_PowerStatus,
                    Resources.Messages.Text_ScenarioName,
                    Resources.Messages.Text_Edit,
                    };
            return computerListTableHead;
        }

        /// <summary>
        /// Get the Computer Heading description.
        /// </summary>
        /// <returns>></returns>
        private string[] GetComputerListTableHeadSize()
        {
            string[] computerListTableHeadSize ={	
                "5%",
                "15%",
                "10%",
                "15%",
                "20%",
                "8%",
                "20%",
                "7%"
                };
            return computerListTableHeadSize;
        }

        /// <summary>
        /// Set the Id for Computer List Row.
        /// </summary>
        /// <param name="computerInfoList"></param>
        /// <returns>></returns>
        private string[] SetRowId(IList<IComputerInfo> computerInfoList)
        {
            // A null list raises the shared argument error; an empty list gives an empty array.
            if (computerInfoList == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            List<string> idList = new List<string>();
            foreach (IComputerInfo computerInfo in computerInfoList)
            {
                // For UUID "u1" and primary MAC "m1" the row id is "u1:m1", the same form
                // ConvertToCell builds for uuidMac.
                idList.Add(computerInfo.MachineInfo.UUID + ":" + computerInfo.MachineInfo.PrimaryMACAddress.MacValue);
            }
            return idList.ToArray();
        }
        #endregion


        #region BaseInfoTable
        /// <summary>
        /// Wraps the group in a one-object table model; the rows themselves come from
        /// BaseInfoTableModel.ConvertToRows.
        /// </summary>
        private SSCObjectTableView InitBaseInfoTable(IGroupInfo groupInfo)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);
            BaseInfoTableModel baseInfoTableModel = new BaseInfoTableModel();
            baseInfoTableModel.SetObject(groupInfo);

            SSCObjectTableView sscObjectalTableview = new SSCObjectTableView();
            sscObjectalTableview.tableModel = baseInfoTableModel;
            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
            return sscObjectalTableview;
        }
        private class BaseInfoTableModel : SSCObjectTableModel
        {

            /// <summary>
            /// Builds the key/value rows of the group summary, and an empty table for any other
            /// object. The row order is: parent name, then name, then a network heading spanning
            /// two columns with its rows, then an auto-update heading with its rows.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(Object obj)
            {
                List<SSCTableRow> rows = new List<SSCTableRow>();
                if (obj is IGroupInfo)
                {
                    IGroupInfo groupInfo = obj as IGroupInfo;
                    // A null or empty parent name leaves the parent row out, so the name becomes
                    // the first row.
                    if (!String.IsNullOrEmpty(groupInfo.ParentGroupName))
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ParentGroupName, groupInfo.ParentGroupName));
                    }

                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Name, groupInfo.Name));
                    rows.Add(DPMUtility.CreateColSpanTableRow(Resources.Messages.Text_Net_Set, 2));
                    List<SSCTableRow> groupNetInfoRows = GroupUtility.GetGroupNetWorkInfoRows(new NetworkInfo(groupInfo.Network, groupInfo.DefaultGateway, groupInfo.SubnetMask));
                    rows.AddRange(groupNetInfoRows);
                    rows.Add(DPMUtility.CreateColSpanTableRow(Resources.Messages.Text_RegisterComputerAUSetting, 2));
                    List<SSCTableRow> groupAutoUpdateInfoRows = GroupUtility.GetGroupAutoUpdateInfoRows(groupInfo.AUTimeSettingInfo);
                    rows.AddRange(groupAutoUpdateInfoRows);
                }
                return rows.ToArray();
            }
        }
        #endregion
        #region class ComputerListTableModel


        /// <summary>
        /// The TableModel class for ComputerList Table View.
        /// </summary>
        public class ComputerListOneTableModel : SSCTableModel
        {
            private const string COL_COMPUTERNAME = "Name";
            private const string COL_MAC = "MAC";
            private const string COL_IP = "IP";
            private const string COL_SNRAUSTATUS = "SnrAuStatus";
            private const string COL_POWER = "Power";
            private const string COL_SCENARIONAME = "ScenarioName";
            private const string COL_EDIT = "Edit";
            /// <summary>
            /// Encoded tree node id of the group page, used in the detail links and, through
            /// GetObjectResourceId, as the group id in the status column.
            /// </summary>
            private string _parentID = String.Empty;
            /// <summary>
            /// The order of this array is the column index used by ConvertToCell. It must match the
            /// page's heading, width and sort-key arrays.
            /// </summary>
            private static string[] tableColList = {
                                                       COL_COMPUTERNAME,
                                                       COL_IP,
                                                       COL_MAC,
                                                       COL_SNRAUSTATUS,
                                                       COL_POWER,                                                        
                                                       COL_SCENARIONAME,
                                                       COL_EDIT
                                                   };

            /// <summary>
            /// The column count passed to the base class comes from tableColList, currently seven.
            /// </summary>
            public ComputerListOneTableModel(string parentID)
                : base(tableColList.Length, TableModelType.Detail)
            {
                if (String.IsNullOrEmpty(parentID))
                {
                    throw InternalOperationException.ArgumentError;
                }
                _parentID = parentID;
            }
            public override SSCTableCell ConvertToCell(Object obj, int column)
            {

                // Any object that is not a computer gets an empty cell, whatever the column.
                if (!(obj is IComputerInfo)) return new SSCTableCell();
                IComputerInfo computerInfo = obj as IComputerInfo;
                String uuidMac = computerInfo.MachineInfo.UUID + ":" + computerInfo.MachineInfo.PrimaryMACAddress.MacValue;
                // Maps the numeric column to its name; an index outside 0 to 6 throws
                // IndexOutOfRangeException.
                String column2 = tableColList[column];
                SSCTableCell tableCell = null;

                switch (column2)
                {

                    // The name cell links to the computer detail page and its action page, keyed
                    // by host name, parent id and uuidMac.
                    case COL_COMPUTERNAME:
                        tableCell = ComputerUtility.CreateComputerNameImageLinkCell(
                            computerInfo,
                            DPMUtility.GetActinSelectedUrl(
                            computerInfo.MachineInfo.HostName,
                            _parentID,
                            uuidMac,
                            "Resource/Computer/ComputerDetail.aspx",
                            "Resource/Computer/Action/ComputerDetailAction.aspx"));
                        break;
                    case COL_MAC:
                        // Plain text cells use the displayed text as their sort value as well.
                        tableCell = DPMUtility.CreateTextSortCell(computerInfo.MachineInfo.PrimaryMACAddress.MacValue, computerInfo.MachineInfo.PrimaryMACAddress.MacValue);
                        break;
                    case COL_IP:
                        tableCell = DPMUtility.CreateTextSortCell(computerInfo.MachineInfo.CommunicationIP, computerInfo.MachineInfo.CommunicationIP);
                        break;
                    case COL_SNRAUSTATUS:
                        // Changes the computer object itself: its GroupId is set from _parentID
                        // before the status cell is built, and it keeps that value afterwards.
                        computerInfo.MachineInfo.GroupId = DPMUtility.GetObjectResourceId(_parentID);
                        tableCell = ComputerUtility.CreateSnrAuStatusCell(computerInfo);
                        break;

                    case COL_POWER:
                        // An empty power-status string is shown as the invalid-value text and
                        // logged; the break inside the if skips the image cell.
                        string strCMPPowerStatus = ComputerUtility.GetComputerPowerStatus(computerInfo);
                        if (String.IsNullOrEmpty(strCMPPowerStatus))
                        {
                            tableCell = DPMUtility.CreateTextSortCell(Resources.Messages.Text_InvaildValue, Resources.Messages.Text_InvaildValue);
                            logger.Warn("computerStatus is wrong. : ComputerListTableModel.ConvertToCell");
                            break;
                        }
                        tableCell = SSCTableCell.CreateImageTextCell(
                                    strCMPPowerStatus,
                                    ComputerUtility.GetCMPPowerStatusImg(computerInfo),
                                    strCMPPowerStatus);
                        // The cell sorts by the status text, not by the image.
                        tableCell.SetSortValue(strCMPPowerStatus);
                        break;


                    case COL_SCENARIONAME:
                        // When a scenario is set, a built-in name shows as plain text, and so does
                        // a name whose lookup fails or returns null; any other name becomes a
                        // link. An empty scenario falls through to the empty cell at the end of
                        // this case.
                        if (!String.IsNullOrEmpty(computerInfo.MachineInfo.Scenario))
                        {   //scenarioName is in BuildInScenarios
                            if (ScenarioUtility.BuiltInScenarios.Contains(computerInfo.MachineInfo.Scenario))
                            {
                                tableCell = SSCTableCell.CreateTextCell(computerInfo.MachineInfo.Scenario);
                                break;
                            }
                            else
                            {
                                IScenarioInfo scenarioInfo = null;

                                // Lookup errors are logged and swallowed, so one bad scenario does
                                // not break the table. Each row with a non-built-in scenario costs
                                // one server call.
                                try
                                {
                                    scenarioInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(
                                        System.Web.HttpContext.Current.Session.SessionID)
                                        .Resource.GetScenarioInfo(
                                            computerInfo.MachineInfo.Scenario);
                                }
                                catch (Exception exception)
                                {
                                    logger.ErrorFormat("Failed to get scenario({0}) information.\n{1}", computerInfo.MachineInfo.Scenario, exception);
                                }

                                if (scenarioInfo != null)
                                {
                                    // Tree node id of the scenario's group, built under the active
                                    // server's id, which the client script receives.
                                    string scenarioGroupEncodedTreeNodeId = DPMUtility.CreateTreeNodeId(
                                        Caltetix.Dpm.DpmAPIManager.GetAPI(
                                        System.Web.HttpContext.Current.Session.SessionID)
                                        .ActiveDpmServer.ID,
                                        scenarioInfo.ScenarioGroupId,
                                        TreeNodeType.ScenarioGroup);

                                    // Each argument is escaped for a double-quoted JavaScript
                                    // string inside a javascript: URL, and the name is also passed
                                    // base64-encoded.
                                    string url = string.Format("javascript:CheckScenarioName(\"{0}\", \"{1}\", \"{2}\");",
                                        EncodeScriptArgument(computerInfo.MachineInfo.Scenario),
                                        EncodeScriptArgument(DPMUtility.ConvertToBase64String(computerInfo.MachineInfo.Scenario)),
                                        EncodeScriptArgument(scenarioGroupEncodedTreeNodeId));

                                    tableCell = SSCTableCell.CreateLinkCell(computerInfo.MachineInfo.Scenario, url);
                                }
                                else
                                {
                                    tableCell = SSCTableCell.CreateTextCell(computerInfo.MachineInfo.Scenario);
                                }

                                break;
                            }
                        }
                        tableCell = SSCTableCell.CreateTextCell(String.Empty);
                        break;

                    case COL_EDIT:
                        // The arguments here are single-quoted and escaped by the same encoder,
                        // which covers both quote kinds.
                        string beParamer = string.Format(
                            "javascript:editMachine('{0}','{1}');",
                            EncodeScriptArgument(ComputerUtility.GetComputerDisplayName(computerInfo)),
                            EncodeScriptArgument(DPMUtility.CreateComputerUuidMacString(computerInfo.MachineInfo.UUID, computerInfo.MachineInfo.PrimaryMACAddress.MacValue))
                            );
                        tableCell = DPMUtility.CreatePropertyCell(beParamer);
                        break;
                }

                return tableCell;
            }

            /// <summary>
            /// Encodes a value as the content of a quoted string argument in a javascript: URL.
            /// </summary>
            private static string EncodeScriptArgument(string value)
            {
                return HttpUtility.JavaScriptStringEncode(value).Replace("%", "\\u0025");
            }

        }
        #endregion
        #endregion

        #region ExportCSV

        /// <summary>
        /// One export request, tied to the key string passed to the base class. GetDataCore builds
        /// the rows and ResponseDataCore writes them out as CSV.
        /// </summary>
        private class RequestComputerData : AsynchronousRequestData
        {
            /// <summary>
            /// Resource id of the group to export; only GetDataCore reads it.
            /// </summary>
            private readonly string GroupId;

            public RequestComputerData(string sessionKey, string groupId)
                : base(sessionKey)
            {
                GroupId = groupId;
            }

            /// <summary>
            /// Gets the API from the session id in its parameter and never touches HttpContext.
            /// Loads the group's direct machines and the server log once each, then derives every
            /// machine's row from the log entries that match its MAC addresses.
            /// </summary>
            public override object GetDataCore(object parameter)
            {
                var machineDatas = new List<MachineData>();

                var api = Caltetix.Dpm.DpmAPIManager.GetAPI(parameter.ToString());
                // Passes 1 as the begin number, 2 as the sort key (the Name entry in
                // IsSortColumns) and 1000000 as the row limit, so one call returns the group's
                // machines up to that limit.
                IList<IComputerInfo> list = api.Resource.GetDirectCMPOfCMPGrp(
                    GroupId,
                    1,
                    2,
                    1000000).ComputerList;

                // The log list is materialized once here and then scanned again for every machine.
                var logList = api.Remote.GetAdmServerLog(0, -9, 1000000, 1).LogInfos.ToList();

                foreach (IComputerInfo computerInfo in list)
                {
                    // Null entries are skipped and produce no CSV row.
                    if (computerInfo != null)
                    {
                        var machine = computerInfo.MachineInfo;
                        // Entries with a blank MAC are ignored. An entry belongs to the machine if
                        // its MAC equals any of the machine's MACs, not only the primary MAC
                        // exported below. The query is deferred, so it scans logList again for
                        // log1 and for log2.
                        var logs = ((from log in logList
                                    where !string.IsNullOrWhiteSpace(log.MacAddress)
                                    where machine.MACAddress.Any(mac => mac.MacValue == log.MacAddress)
                                    select log));
                        // log1 is the newest scenario-start entry and log2 the newest entry of any
                        // kind. DateTime is a string here, since it is assigned to string
                        // properties, so "newest" follows string ordering.
                        var log1 = (from log in logs
                                    where log.StatusKind == LogKind.ScenaroStart
                                    orderby log.DateTime descending
                                    select log).FirstOrDefault();
                        var log2 = (from log in logs
                                    orderby log.DateTime descending
                                    select log).FirstOrDefault();
                        // Example: a start entry at T1 followed by another kind at a later T2
                        // gives start T1, finish T2, and a LastStatus taken from the T2 entry. If
                        // the newest entry is itself a start, the finish is empty. With no
                        // matching entries, all three fields are empty.
                        machineDatas.Add(new MachineData
                        {
                            Name = machine.HostName,
                            IpAddress = machine.CommunicationIP,
                            MacAddress = machine.PrimaryMACAddress.MacValue,
                            Uuid = machine.UUID,
                            ModelName = machine.ModelNumber,
                            SerialNumber = machine.SerialNumber,
                            Status = ComputerUtility.GetSnrAuStatusString(machine.SnrAuStatus),
                            LastStatus = log2 == null ? string.Empty : LogUtility.GetLogKind(log2),
                            PowerStatus = ComputerUtility.GetComputerPowerStatus(computerInfo),
                            ScenarioName = machine.Scenario,
                            ScenarioStartDate = log1 == null ? string.Empty : log1.DateTime,
                            ScenarioFinishDate = log2 == null || log2.StatusKind == LogKind.ScenaroStart ? string.Empty : log2.DateTime,
                            
                        });
                    }
                }

                return machineDatas;
            }

            public override void ResponseDataCore(object data)
            {
                // A null or differently typed data object produces a file with only the header
                // row.
                var machineDatas = data as List<MachineData> ?? new List<MachineData>();

                var sb = new StringBuilder();
                // Header and row formats each list the same twelve double-quoted fields and must
                // change together. The execution-status column is filled from LastStatus.
                sb.AppendFormat(
                    "\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\",\"{8}\",\"{9}\",\"{10}\",\"{11}\""
                    , Resources.Messages.Text_MachineName
                    , Resources.Messages.Text_IPAddress
                    , Resources.Messages.Text_MACAddress
                    , Resources.Messages.Text_UUID
                    , Resources.Messages.Text_ModelName
                    , Resources.Messages.Text_SerialNumber
                    , Resources.Messages.Text_MachineStatus
                    , Resources.Messages.Text_PowerStatus
                    , Resources.Messages.Text_ScenarioName
                    , Resources.Messages.Text_ScenarioExecutionStatus
                    , Resources.Messages.Text_StartDateTime
                    , Resources.Messages.Text_EndDateTime
                    );
                sb.AppendLine();

                foreach (MachineData re in machineDatas)
                {
                    // Each row follows the header order: LastStatus comes after ScenarioName and
                    // before the start and end times.
                    sb.AppendFormat(
                        "\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\",\"{8}\",\"{9}\",\"{10}\",\"{11}\""
                        , EscapeDoubleQuotation(re.Name)
                        , EscapeDoubleQuotation(re.IpAddress)
                        , EscapeDoubleQuotation(re.MacAddress)
                        , EscapeDoubleQuotation(re.Uuid)
                        , EscapeDoubleQuotation(re.ModelName)
                        , EscapeDoubleQuotation(re.SerialNumber)
                        , EscapeDoubleQuotation(re.Status)
                        , EscapeDoubleQuotation(re.PowerStatus)
                        , EscapeDoubleQuotation(re.ScenarioName)
                        , EscapeDoubleQuotation(re.LastStatus)
                        , EscapeDoubleQuotation(re.ScenarioStartDate)
                        , EscapeDoubleQuotation(re.ScenarioFinishDate)
                        );
                    sb.AppendLine();

                }

                // The file name carries the local time of the download in yyyyMMdd_HHmmss form.
                DPMUtility.ExportCSVFile(
                    string.Format("MachineList_{0}.csv", DateTime.Now.ToString("yyyyMMdd_HHmmss")),
                    sb.ToString());
            }

            /// <summary>
            /// Doubles each double quote, so a value keeps to its quoted CSV field.
            /// </summary>
            private static string EscapeDoubleQuotation(string value)
            {
                return value == null ? null : value.Replace("\"", "\"\"");
            }

            /// <summary>
            /// One CSV row held as strings; a missing log value is stored as an empty string, never
            /// null.
            /// </summary>
            private class MachineData
            {
                public string Name { get; set; }
                public string IpAddress { get; set; }
                public string MacAddress { get; set; }
                public string Uuid { get; set; }
                public string ModelName { get; set; }
                public string SerialNumber { get; set; }
                public string Status { get; set; }
                public string LastStatus { get; set; }
                public string PowerStatus { get; set; }
                public string ScenarioName { get; set; }
                public string ScenarioStartDate { get; set; }
                public string ScenarioFinishDate { get; set; }
            }
        }


        #endregion
    }
}
