/*
 * Answers the scenario group detail page's requests. Page_Load picks a branch from the action
 * request value, calls the session's DPM resource API, and collects results in a Hashtable that is
 * written out as JSON unless the branch throws. The show and refresh branches build three tables:
 * the base info table through BaseInfoTableModel, the subgroup table through ScenarioUtility, and
 * the scenario table through InitScenarioTable. InitScenarioTable saves
 * ScenarioTableDelegateMethod and its parent and group ids under the table id, so later paging and
 * sorting can rebuild a page of ScenarioTableModel cells. The delete, move and check branches
 * change or validate data, then rebuild only the tables they touched.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Web;

using WebConsole.Dpm.Business;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using Resources;
using WebConsole.Dpm.Util;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// ScenarioGroupDetailAction Page.
    /// </summary>
    public partial class Resource_Scenario_Action_ScenarioGroupDetailAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Shared by the page and its nested table models; the default branch of
        /// ScenarioTableModel.ConvertToCell also writes through it.
        /// </summary>
        private static log4net.ILog logger = Caltetix.Dpm.DpmLog.WebConsole;

        // redefine property.
        protected new ProfileCommon Profile { get { return (ProfileCommon)HttpContext.Current.Profile; } }
        // redefine property.
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)HttpContext.Current.ApplicationInstance; } }

        /// <summary>
        /// BaseInfo Table Model.
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            private SSCPage page;

            /// <summary>
            /// constructor.
            /// </summary>
            public BaseInfoTableModel(SSCPage page)
            {
                this.page = page;
            }

            /// <summary>
            /// Convert object to rows.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // Expects the two-element array built in InitBaseInfoTable, with the parent group
                // name at index 0 and the group name at index 1; any other object yields no rows.
                var rows = new List<SSCTableRow>();
                if (obj is string[])
                {
                    string[] value = obj as string[];
                    // The parent row is left out when the parent name is null or empty, so the
                    // table then holds only the name row.
                    if (!string.IsNullOrEmpty(value[0]))
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ParentGroupName, value[0]));
                    }
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Name, value[1]));
                }
                return rows.ToArray();
            }
        }

        /// <summary>
        /// Scenario Table Model.
        /// </summary>
        private class ScenarioTableModel : SSCTableModel
        {
            private const string COL_SCENARIONAME = "ScenarioName";
            private const string COL_SCENARIOTYPE = "ScenarioType";
            private const string COL_EDIT = "Edit";
            /// <summary>
            /// ConvertToCell looks up its column index in this array, so this order fixes the
            /// columns as 0 name, 1 type and 2 edit; it must match the three columns given to the
            /// base constructor and the three captions set in ScenarioTableDelegateMethod.
            /// </summary>
            private static string[] tableColList = { COL_SCENARIONAME, COL_SCENARIOTYPE, COL_EDIT };
            private SSCPage page;
            /// <summary>
            /// Holds the id value from the request, passed in as p[0]; it is written into each name
            /// link so the opened view or script receives the group the scenario was listed under.
            /// </summary>
            private string parentId;

            /// <summary>
            /// constructor.
            /// </summary>
            public ScenarioTableModel(SSCPage page, string parentId)
                : base(3, TableModelType.SortablePageable)
            {
                this.page = page;
                this.parentId = parentId;
            }

            /// <summary>
            /// Convert object to cell.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Starts as an empty cell, so a column name with no case still returns a cell
                // rather than null.
                SSCTableCell cell = new SSCTableCell();
                IScenarioInfo scInfo = obj as IScenarioInfo;
                var config = Caltetix.Dpm.DpmAPIManager.GetAPI(this.page.Session.SessionID).DpmSetting.GuardParameter;
                // A column index of 3 or more throws IndexOutOfRangeException here, before the
                // switch is reached.
                string colName = tableColList[column];

                switch (colName)
                {
                    case COL_SCENARIONAME:
                        // Don`t alow image of HWScenario modified name.
                        string url = string.Empty;
                        // The comparison ignores case, so any casing of the hardware scenario name
                        // takes this path; its link calls CheckScenarioName in the page script
                        // with the escaped name, the Base64 name and the escaped parent id,
                        // instead of opening the detail view.
                        if (scInfo.ScenarioName.Equals("System_GetHardwareInfo", StringComparison.OrdinalIgnoreCase))
                        {
                            List<string> param = new List<string>();
                            param.Add(string.Format("'{0}'", ToJavaScriptString(scInfo.ScenarioName)));
                            param.Add(string.Format("'{0}'", DPMUtility.ConvertToBase64String(scInfo.ScenarioName)));
                            param.Add(string.Format("'{0}'", ToJavaScriptString(parentId)));
                            url = string.Format(" javascript: CheckScenarioName({0},{1},{2});", param.ToArray());
                        }
                        else
                        {
                            // Every other scenario opens ScenarioDetail.aspx with action show, id
                            // set to the Base64 form of the name, and parentID set to the group
                            // id.
                            url = GetOpenSettingViewUrl("Resource/Scenario/ScenarioDetail.aspx", "Resource/Scenario/Action/ScenarioDetailAction.aspx", DPMUtility.ConvertToBase64String(scInfo.ScenarioName), parentId);
                        }
                        // The plain scenario name is passed as the sort value, so this column
                        // sorts by name.
                        cell = DPMUtility.CreateImageLinkSortCell(scInfo.ScenarioName, url, Resources.Images.Img_Scenario, scInfo.ScenarioName, scInfo.ScenarioName);
                        break;
                    case COL_SCENARIOTYPE:
                        // The shown text comes from the tag info, but the sort value is the raw
                        // tag info, so this column sorts by tag rather than by the shown type
                        // text.
                        string typeName = ScenarioUtility.GetScenarioType(scInfo.ScenarioTagInfo);
                        cell = DPMUtility.CreateTextSortCell(typeName, scInfo.ScenarioTagInfo);
                        break;
                    case COL_EDIT:
                        // The name goes into the script call twice: once escaped for a
                        // single-quoted JavaScript string and once in Base64 form.
                        string url_2 = "javascript:editScenario('" + ToJavaScriptString(scInfo.ScenarioName) + "','" + DPMUtility.ConvertToBase64String(scInfo.ScenarioName) + "')";
                        cell = DPMUtility.CreatePropertyCell(url_2);
                        break;
                    default:
                        logger.DebugFormat("Exit : {0}.ConvertToCell", this.GetType().Name);
                        break;
                }

                return cell;
            }

            private static string ToJavaScriptString(string value)
            {
                return HttpUtility.JavaScriptStringEncode(value ?? string.Empty).Replace("%", "\\u0025");
            }

            private string GetOpenSettingViewUrl(string url, string actionUrl, string id, string parentID)
            {
                // The same key-value array is passed for both the view parameters and the action
                // parameters, so both pages receive action=show, id and parentID.
                KeyValuePair<string, object>[] pairs = { new KeyValuePair<string, object>("action", "show"), new KeyValuePair<string, object>("id", id), new KeyValuePair<string, object>("parentID", parentID) };
                SettingViewParameter res = new SettingViewParameter(url, actionUrl, pairs, pairs);
                return res.ToJavaScript();
            }
        }

        /// <summary>
        /// Page_Load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            DPMUtility.DumpHttpReuest(Request, logger);

            // Every branch adds its results here under fixed keys. Hashtable.Add throws on a
            // repeated key, so a branch must not add a key that Initialize has already added.
            Hashtable dataSerializer = new Hashtable();

            // This is the converted resource id of the current group; delayLoad and the table
            // helpers read the raw id value instead.
            var id = DPMUtility.GetObjectResourceId(Request["id"]);
            ScenarioGroupListInfo groupInfo = new ScenarioGroupListInfo();
            string act = Request["action"];
            // Any action not listed falls to the default case, which adds no data before the
            // response is written.
            switch (act)
            {
                // show init.
                case "show":
                    // Initialize.
                    Initialize(dataSerializer);

                    // Get ScenarioGroups in Direct.
                    groupInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(id);

                    // Init Table.
                    SSCObjectTableView baseInfoTable = InitBaseInfoTable(groupInfo.GroupName, groupInfo.ParentGroupName);
                    // create baseInforamation table.
                    dataSerializer.Add("baseInformationTable", baseInfoTable);

                    // groupName.
                    dataSerializer.Add("groupName", groupInfo.GroupName);

                    dataSerializer.Add("parentGroupName", groupInfo.ParentGroupName);

                    // create GroupTable.
                    this.CreateGroupTable(dataSerializer, groupInfo.ScenarioGroupList);

                    // create scenarioTable.
                    CreateScenarioTable(dataSerializer, id);

                    // ScenarioResource Menu.
                    SSCMenu scenarioResourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupDetail", "ScenarioResource", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
                    // Menu entries come from custom configuration filtered by the current license
                    // value, with captions from the Messages resources.
                    dataSerializer.Add("scenarioActionComboBox", scenarioResourceMenu);

                    // ScenarioGroupResource Menu.
                    SSCMenu scenarioGroupResourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupDetail", "ScenarioGroupResource", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
                    dataSerializer.Add("scenarioGroupActionComboBox", scenarioGroupResourceMenu);
                    break;

                // refresh action.
                case "refresh":
                    // Get ScenarioGroups in Direct.
                    groupInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(id);

                    // Init Table.
                    SSCObjectTableView baseInfTable = InitBaseInfoTable(groupInfo.GroupName, groupInfo.ParentGroupName);
                    // create baseInforamation table.
                    dataSerializer.Add("baseInformationTable", baseInfTable);

                    // Refresh rebuilds the same three tables as show but skips Initialize, so the
                    // menus, combo boxes and node path are not sent again.
                    this.CreateGroupTable(dataSerializer, groupInfo.ScenarioGroupList);

                    CreateScenarioTable(dataSerializer, id);
                    break;

                // Delete current ScenarioGroup.
                case "deleteScenarioGroup":
                    // Deletes the group this page shows; nothing is added to the response.
                    Caltetix.Dpm.DpmAPIManager.GetAPI(this.Session.SessionID).Resource.DeleteScenarioGroup(id);
                    break;

                // Delete chosen ScenarioGroups.
                case "deleteSubScenarioGroup":
                    // Ids from the comma-separated selected value are passed as given, without
                    // GetObjectResourceId; a null selected value throws before any group is
                    // deleted.
                    var ids = Request["selected"].Split(new Char[] { ',' });
                    // Groups are deleted one at a time, so a failure leaves the earlier groups
                    // deleted and skips the table rebuild below.
                    for (int i = 0; i < ids.Length; i++)
                    {
                        Caltetix.Dpm.DpmAPIManager.GetAPI(this.Session.SessionID).Resource.DeleteScenarioGroup(ids[i]);
                    }

                    groupInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(id);
                    this.CreateGroupTable(dataSerializer, groupInfo.ScenarioGroupList);
                    break;

                // Refresh when deleting ScenarioGroups error.
                case "getdelerrorgroups":
                    // Reads the subgroups again and rebuilds their table without deleting
                    // anything.
                    groupInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(id);
                    this.CreateGroupTable(dataSerializer, groupInfo.ScenarioGroupList);
                    break;

                // Delete chosen Scenarios.
                case "deleteScenario":
                    // Each name is checked just before its own delete, so a rejected name stops
                    // the loop after the earlier names have already been deleted.
                    var scenarioNames = CommonUtility.StringSplit(Request["selected"]);
                    for (int i = 0; i < scenarioNames.Length; ++i)
                    {
                        if (!CommonUtility.CheckScenarioName(scenarioNames[i]))
                        {
                            string strErr;
                            int intErr;
                            // The hardware scenario name gets code 7932 with no name in the
                            // message; any other rejected name gets code 7930 with that name
                            // formatted into the message.
                            if (!scenarioNames[i].Equals("System_GetHardwareInfo", StringComparison.OrdinalIgnoreCase))
                            {
                                strErr = string.Format(ErrorMessage.GetErrorMessage(7930), scenarioNames[i]);
                                intErr = 7930;
                            }
                            else
                            {
                                strErr = ErrorMessage.GetErrorMessage(7932);
                                intErr = 7932;
                            }
                            throw new Caltetix.Dpm.OperationException(intErr, strErr);
                        }

                        // Deletes the scenario from the current group, which is identified by the
                        // converted id.
                        Caltetix.Dpm.DpmAPIManager.GetAPI(this.Session.SessionID).Resource.DeleteScenario(id, scenarioNames[i]);
                    }

                    CreateScenarioTable(dataSerializer, id);
                    break;

                // Move chosen scenarios.
                case "moveScenario":
                    // Create ScenariGroup Tree.
                    SSCTree tree = ScenarioUtility.GetScenarioGroupTree(false);

                    // Create Nodepath.
                    var nodepath = DPMUtility.CreateTreeNodeId("00000002", id, TreeNodeType.ScenarioGroup);

                    // The tree and the source node id are the whole response for this step; the
                    // move itself happens only in submit_moveScenario.
                    dataSerializer.Add("tree", tree);
                    dataSerializer.Add("sourceParentId", nodepath);

                    logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
                    break;

                // Check hardware scenario names.
                case "checkshwSenario":
                    // Each name must pass CheckHWScenarioName. The first failure throws code 7932,
                    // and later names are not checked.
                    List<string> scenarios = new List<string>(CommonUtility.StringSplit(Request["scenarios"]));
                    for (int i = 0; i < scenarios.Count; ++i)
                    {
                        if (!CommonUtility.CheckHWScenarioName(scenarios[i]))
                        {
                            var errCode = 7932;
                            string strError = Caltetix.Dpm.Model.ErrorMessage.GetErrorMessage(errCode);
                            throw new Caltetix.Dpm.OperationException(errCode, strError);
                        }
                    }

                    break;

                case "delayLoad":
                    // The raw id is used as the tree node to expand, so only that node's subgroups
                    // are loaded.
                    string sParentID = Request["id"];

                    // Root is ScenarioGroup.
                    List<SSCTreeNode> subTree = ScenarioUtility.GetSubScenarioGroupTree(sParentID, false);
                    dataSerializer.Add("subTree", subTree);

                    logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
                    break;

                // Submit Action with "moveToScenarioGroup".
                case "submit_moveScenario":
                    // The source comes from the parentID value and the destination from the id
                    // value; both go through GetObjectResourceId before they are compared.
                    var srcId = DPMUtility.GetObjectResourceId(Request["parentID"]);
                    var destId = DPMUtility.GetObjectResourceId(Request["id"]);
                    string scenariosString;

                    // Moving scenarios into the group they already belong to is rejected before
                    // anything changes.
                    if (srcId.Equals(destId))
                    {
                        throw new Caltetix.Dpm.InternalOperationException(Resources.Messages.Msg_Error_InvalidateSelectForMove);
                    }

                    scenariosString = Request["scenarios"];
                    // Names are split on commas with String.Split, which keeps empty entries, and
                    // all of them go to MoveScenario in a single call.
                    string[] scenarioNamess = scenariosString.Split(new Char[] { ',' });
                    var scenariosat = new List<string>(scenarioNamess);

                    Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.MoveScenario(srcId, destId, scenariosat);

                    // Both tables are rebuilt for the destination group. CreateScenarioTable still
                    // passes the raw id value as the parent id, and that value is the destination
                    // here.
                    CreateScenarioTable(dataSerializer, destId);

                    groupInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(destId);
                    this.CreateGroupTable(dataSerializer, groupInfo.ScenarioGroupList);

                    break;

                // Check scenario new status.
                case "checkScenarioStatus":
                    // Applies the same name check and the same choice of error code as
                    // deleteScenario to the single scenarioName value, before the status check
                    // runs.
                    if (!(CommonUtility.CheckScenarioName(Request["scenarioName"])))
                    {
                        string err;
                        int intErr;
                        if (!(Request["scenarioName"].Equals("System_GetHardwareInfo", StringComparison.OrdinalIgnoreCase)))
                        {
                            err = string.Format(ErrorMessage.GetErrorMessage(7930), Request["scenarioName"]);
                            intErr = 7930;
                        }
                        else
                        {
                            err = ErrorMessage.GetErrorMessage(7932);
                            intErr = 7932;
                        }
                        throw new Caltetix.Dpm.OperationException(intErr, err);
                    }

                    // Any return value is discarded, so the client learns of a problem only
                    // through an exception.
                    Caltetix.Dpm.DpmAPIManager.GetAPI(this.Session.SessionID).Resource.CheckScenarioStatus(Request["scenarioName"]);
                    break;

                case "getdeleteerrorscenarios":
                    // Rebuilds only the scenario table and changes nothing.
                    CreateScenarioTable(dataSerializer, id);
                    break;

                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            // Reached by every branch that does not throw, including the default case.
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        private void Initialize(Hashtable dataSerializer)
        {
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

            // Only the show branch calls this, so the node path, both page-size combo boxes and
            // the Resource and Configuration menus are sent once per page load.
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
            dataSerializer.Add("displayNumberComoboBox", DPMUtility.CreateDisplayCountCombBox("displayNumberComoboBox"));
            dataSerializer.Add("displayNumberComoboBoxScenario", DPMUtility.CreateDisplayCountCombBox("displayNumberComoboBoxScenario"));

            // Resource Menu.
            SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupDetail", "Resource", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ResourceMenu", resourceMenu);
            // Configuration Menu.
            SSCMenu ConfigurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupDetail", "Configuration", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ConfigurationMenu", ConfigurationMenu);

            logger.DebugFormat("Exit : {0}.Initialize", this.GetType().Name);
        }

        /// <summary>
        /// Create GroupChile Table.
        /// </summary>
        private void CreateGroupTable(Hashtable dataSerializer, IList<IScenarioGroupInfo> scenarioGroups)
        {
            string tableViewId = "scenariogrouplisttable";
            // Initalize table parameters.
            TableParameters p = new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);

            // Create table.
            SSCTableView tableView = ScenarioUtility.InitScenarioGroupTable(DPMUtility.GetManagerTreeNodeId(Request["id"]), scenarioGroups, p.MaxRows, p.CurrentPage);
            // Sorts the built view by the column and direction held in the table parameters.
            tableView.tableModel.Sort(p.SortColumn, p.IsAsc);

            // Display table.
            dataSerializer.Add(tableViewId, tableView);

            // SaveDetailTableView.
            CommonUtility.SaveDetailTableView(tableView, tableViewId);
        }

        /// <summary>
        /// Create ScenarioTable.
        /// </summary>
        private void CreateScenarioTable(Hashtable dataSerializer, string groupId)
        {
            // Unlike the group table, this table pages and sorts through a saved delegate, so each
            // page can be queried from the server again.
            string tableViewId = "scenariolisttable";

            // Initalize table parameters.
            TableParameters p = new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);

            // Create table.
            SSCTableView tableView = InitScenarioTable(tableViewId, p.MaxRows, p.CurrentPage, p.SortColumn, p.IsAsc, Request["id"], groupId);

            // Display table.
            dataSerializer.Add(tableViewId, tableView);
        }

        /// <summary>
        /// initialize BaseInfoTable.
        /// </summary>
        private SSCObjectTableView InitBaseInfoTable(string groupName, string parentGroupName)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);
            logger.DebugFormat("InitBaseInfoTable.GroupName = {0},ParentGroupName = {1}", groupName, parentGroupName);

            SSCObjectTableModel baseInfoTableModel = new BaseInfoTableModel(this);
            // The order here must match ConvertToRows: parent name first, group name second.
            var objs = new string[] { parentGroupName, groupName };
            baseInfoTableModel.SetObject(objs);

            SSCObjectTableView baseInfoTable = new SSCObjectTableView();
            baseInfoTable.tableModel = baseInfoTableModel;

            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);

            return baseInfoTable;
        }

        /// <summary>
        /// Init Scenario Table.
        /// </summary>
        public SSCTableView InitScenarioTable(string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc, string parentID, string groupId)
        {
            logger.DebugFormat("Enter : {0}.InitScenarioTable", this.GetType().Name);
            logger.DebugFormat("InitScenarioTable.ParentID = {0},GroupName = {1}", parentID, groupId);

            // Save TableViewHandler and TableViewParameters.
            TableMultiPageSortDelegate handler = ScenarioTableDelegateMethod;
            // These values are read back in ScenarioTableDelegateMethod as p[0], the parent id,
            // and p[1], the group id.
            object[] parameters = { parentID, groupId };
            // This must run before the delegate call below, because the delegate reads these
            // parameters back by table id.
            DPMUtility.SaveTableViewHandler(tableViewId, handler, parameters);

            SSCTableView tableView = ScenarioTableDelegateMethod(TableViewOperation.Init, tableViewId, maxRows, currentPage, sortColumn, isAsc);

            logger.DebugFormat("Exit : {0}.InitScenarioTable", this.GetType().Name);
            return tableView;
        }

        /// <summary>
        /// The SSCTableView create method for the ScenarioTable in table view period.
        /// </summary>
        private SSCTableView ScenarioTableDelegateMethod(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            // Sort key codes per column, indexed like tableColList: name 5, type 11, edit 0;
            // GetCurrentColumnSortKey picks the chosen column's code together with the direction.
            int[] scenarioSortType = new int[3] { 5, 11, 0 };
            int sortKey = DPMUtility.GetCurrentColumnSortKey(scenarioSortType, sortColumn, isAsc);

            // Gives the offset of the first row to fetch for the requested page size and page
            // number.
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);

            object[] p = DPMUtility.GetTableViewParameters(tableViewId) as object[];

            // Only one page of scenarios, at most maxRows, is requested for the group id in p[1],
            // with the sort key passed to the query.
            ScenarioListInfo info = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectScenarioOfScenarioGroup(p[1] as string, beginNumber, sortKey, maxRows);

            // Init table head.
            SSCTableModel tableModel = new ScenarioTableModel(this, p[0] as string);
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(new string[] { Messages.Text_ScenarioName, Messages.Text_Kind, Messages.Text_Edit }, new string[] { "5%", "30%", "45%", "20%" });

            // Create table.
            tableModel.SetObjects(info.ScenarioList.ToArray(), setRowId(info.ScenarioList));
            tableModel.Sort(sortColumn, isAsc);
            // CountAll, not the page size, tells the pager how many scenarios exist in total.
            SSCTableView tableView = DPMUtility.CreateSSCTableView(tableModel, maxRows, info.CountAll, currentPage);

            // save current page number
            CommonUtility.SaveDetailTableView(tableView, tableViewId);

            return tableView;
        }

        /// <summary>
        /// Set RowId.
        /// </summary>
        /// <returns>RowId.</returns>
        private string[] setRowId(IList<IScenarioInfo> scenarioList)
        {
            logger.DebugFormat("Enter : {0}.setRowId", this.GetType().Name);
            logger.DebugFormat("setRowId.ScenarioListCount = {0}", scenarioList.Count);
            // One id per scenario, kept in list order, so row i carries the name of the scenario
            // at index i given to SetObjects; duplicate names are kept.
            List<string> DistinctId = new List<string>();
            foreach (IScenarioInfo el in scenarioList)
            {
                DistinctId.Add(el.ScenarioName);
            }

            logger.DebugFormat("Exit : {0}.setRowId", this.GetType().Name);
            return DistinctId.ToArray();
        }
    }
}
