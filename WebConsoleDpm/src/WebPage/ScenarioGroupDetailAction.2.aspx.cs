/*
 * Serves the scenario group detail page's requests. Page_Load reads the action value and the group
 * id converted from the id value, calls the session's DPM resource API, and collects results in a
 * Hashtable that it writes out as JSON. The show and refresh branches build the base info table,
 * the subgroup table and the scenario table. The delete, move and rebuild branches redo only the
 * tables they affect, while moveScenario and delayLoad write their own tree data and return early.
 * InitScenarioTable saves ScenarioTableDelegateMethod with its parent and group values under the
 * table id, so later paging and sorting can fetch one page of scenarios again and render it
 * through ScenarioTableModel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Business;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using Resources;
using WebConsole.Dpm.WebPage;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_Action_ScenarioGroupDetailAction : SSCPage, IRequiresSessionState
    {
        /// <summary>
        /// Static and shared with the nested table models; ScenarioTableModel.ConvertToCell logs
        /// through it in its default case.
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.{1}", this.GetType().Name, "Page_Load");
            DPMUtility.DumpHttpReuest(Request, logger);
            // Every branch adds its results under fixed keys. Hashtable.Add throws on a repeated
            // key, so no branch may add a key that Initialize has already added.
            Hashtable returnData = new Hashtable();
            // The converted resource id of the current group. The table helpers and delayLoad read
            // the raw id value instead.
            string groupName = DPMUtility.GetObjectResourceId(Request["id"]);
            ScenarioGroupListInfo groupInfo = new ScenarioGroupListInfo();
            var action = Request["action"];
            // Only branches that break reach the JSON write at the end. deleteScenarioGroup,
            // checkScenarioStatus and the default case return without calling Response.Write, and
            // moveScenario and delayLoad write their own output.
            switch (action)
            {
                case "show":
                    Initialize(returnData);
                    groupInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(groupName);
                    // The converted id serves as the shown group name. The parent name comes from
                    // the API result, and an empty one drops the parent row.
                    SSCObjectTableView baseInformationTableView = InitBaseInfoTable(groupName, groupInfo.ParentGroupName);
                    returnData.Add("baseInformationTable", baseInformationTableView);
                    returnData.Add("groupName", groupName);
                    // Both names are also sent in Base64 form, built by ConvertToBase64String.
                    returnData.Add("parentGroupNameBase64", DPMUtility.ConvertToBase64String(groupInfo.ParentGroupName));
                    returnData.Add("groupNameBase64", DPMUtility.ConvertToBase64String(groupName));
                    CreateGroupTable(returnData, groupInfo.ScenarioGroupList);
                    CreateScenarioTable(returnData, groupName);
                    // Menu entries come from custom configuration filtered by the current license
                    // value, with captions from the Messages resources. The same variable is
                    // reused for the second menu once the first has been added.
                    SSCMenu scenarioActionComboBoxView = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupDetail", "ScenarioResource", CurrentLicenseValue, Messages.ResourceManager);
                    returnData.Add("scenarioActionComboBox", scenarioActionComboBoxView);
                    scenarioActionComboBoxView = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupDetail", "ScenarioGroupResource", CurrentLicenseValue, Messages.ResourceManager);
                    returnData.Add("scenarioGroupActionComboBox", scenarioActionComboBoxView);
                    break;
                // Rebuilds the same three tables as show but skips Initialize and the name and
                // menu keys, so only table data is sent.
                case "refresh":
                    groupInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(groupName);
                    returnData.Add("baseInformationTable", InitBaseInfoTable(groupName, groupInfo.ParentGroupName));
                    CreateGroupTable(returnData, groupInfo.ScenarioGroupList);
                    CreateScenarioTable(returnData, groupName);
                    break;
                case "deleteScenarioGroup":
                    // Deletes the group this page shows and returns at once, so no JSON is written
                    // for this action.
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteScenarioGroup(groupName);
                    return;
                case "deleteSubScenarioGroup":
                    // The selected value goes to DeleteScenarioGroup as one id, without splitting
                    // or GetObjectResourceId conversion. The subgroup list is then read again so
                    // the table reflects the deletion.
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteScenarioGroup(Request["selected"]);
                    groupInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(groupName);
                    CreateGroupTable(returnData, groupInfo.ScenarioGroupList);
                    break;
                case "deleteScenario":
                    // All selected names, split by CommonUtility.StringSplit, go in a single
                    // DeleteScenario call with OperateMode.Normal. Only the scenario table is
                    // rebuilt afterwards.
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteScenario(groupName, CommonUtility.StringSplit(Request["selected"]), OperateMode.Normal);   
                    CreateScenarioTable(returnData, groupName);
                    break;
                case "moveScenario":
                    // Only prepares the move: the tree and the source node id are written and the
                    // method returns. The move itself happens in submit_moveScenario.
                    SSCTree scenarioGroupTree = ScenarioUtility.GetScenarioGroupTree(false);
                    string sourceParentId = DPMUtility.CreateTreeNodeId("00000002", groupName, TreeNodeType.ScenarioGroup);
                    returnData.Add("tree", scenarioGroupTree);
                    returnData.Add("sourceParentId", sourceParentId);
                    Response.Write(JsonSerializer.Instance.ToJson(returnData));
                    logger.InfoFormat("Exit : {0}.{1}", this.GetType().Name, "Page_Load");
                    return;
                case "delayLoad":
                    // The raw id value names the tree node to expand, so only that node's
                    // subgroups are loaded.
                    returnData.Add("subTree", ScenarioUtility.GetSubScenarioGroupTree(Request["id"], false));
                    Response.Write(JsonSerializer.Instance.ToJson(returnData));
                    logger.InfoFormat("Exit : {0}.{1}", this.GetType().Name, "Page_Load");
                    return;
                case "submit_moveScenario":
                    string scenariosList = Request["scenarios"];
                    // String.Split keeps empty entries, so "a,,b" gives three names, one of them
                    // empty, and all go to MoveScenario in one call.
                    string[] listScenario = scenariosList.Split(new char[1] { ',' });
                    IList<string> scenarios = new List<string>(listScenario);
                    // The source comes from the parentID value and the destination from the id
                    // value, and both are converted by GetObjectResourceId.
                    string parentId = DPMUtility.GetObjectResourceId(Request["parentID"]);
                    string id = DPMUtility.GetObjectResourceId(Request["id"]);
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.MoveScenario(parentId, id, scenarios);
                    // groupName holds the same converted id value as the destination, so both
                    // tables are rebuilt for the destination group.
                    CreateScenarioTable(returnData, groupName);
                    groupInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(groupName);
                    CreateGroupTable(returnData, groupInfo.ScenarioGroupList);
                    break;
                case "checkScenarioStatus":
                    // Any return value is discarded and no JSON is written, so the client learns
                    // of a problem only through an exception.
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.CheckScenarioStatus(Request["scenarioName"]);
                    return;
                case "getdeleteerrorscenarios":
                    // Rebuilds only the scenario table and changes nothing.
                    CreateScenarioTable(returnData, groupName);
                    break;
                default:
                    // An unknown action is logged and returns without writing JSON or the exit log
                    // entry.
                    logger.Warn("Request[\"action\"] is error.");
                    return;
            }
            Response.Write(JsonSerializer.Instance.ToJson(returnData));
            logger.InfoFormat("Exit : {0}.{1}", this.GetType().Name, "Page_Load");
        }

        /// <summary>
        /// 初始化画面的显示件数和菜单
        /// </summary>
        private void Initialize(Hashtable dataSerializer)
        {
            logger.DebugFormat("Enter : {0}.{1}", this.GetType().Name, "Initialize");
            // Only the show branch calls this, so the node path, both page-size combo boxes and
            // the two menus are sent once per page load and not on refresh.
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
            dataSerializer.Add("displayNumberComoboBox", DPMUtility.CreateDisplayCountCombBox("displayNumberComoboBox"));
            dataSerializer.Add("displayNumberComoboBoxScenario", DPMUtility.CreateDisplayCountCombBox("displayNumberComoboBoxScenario"));
            SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupDetail", "Resource", CurrentLicenseValue, Messages.ResourceManager);
            dataSerializer.Add("ResourceMenu", menu);
            SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupDetail", "Configuration", CurrentLicenseValue, Messages.ResourceManager);
            dataSerializer.Add("ConfigurationMenu", configurationMenu);
            logger.DebugFormat("Exit : {0}.{1}", this.GetType().Name, "Initialize");
        }


        /// <summary>
        /// 创建场景组列表的table
        /// </summary>
        private void CreateGroupTable(Hashtable dataSerializer, IList<IScenarioGroupInfo> scenarioGroups)
        {
            string groupTableTableViewId = "scenariogrouplisttable";
            // Built from the table id, the default display count, 1, 0 and true. Its MaxRows,
            // CurrentPage, SortColumn and IsAsc drive the build and the sort below.
            TableParameters groupTableParameters = new TableParameters(groupTableTableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            // The whole subgroup list passed in is handed over with the page size and page number.
            // The scenario table, by contrast, queries one page at a time through a saved
            // delegate.
            SSCTableView groupTableView = ScenarioUtility.InitScenarioGroupTable(DPMUtility.GetManagerTreeNodeId(Request["id"]), scenarioGroups, groupTableParameters.MaxRows, groupTableParameters.CurrentPage);
            groupTableView.tableModel.Sort(groupTableParameters.SortColumn, groupTableParameters.IsAsc);
            dataSerializer.Add(groupTableTableViewId, groupTableView);
            CommonUtility.SaveDetailTableView(groupTableView, groupTableTableViewId);
        }

        /// <summary>
        /// 创建场景列表的table
        /// </summary>
        private void CreateScenarioTable(Hashtable dataSerializer, string groupName)
        {
            string scenarioTableTableViewId = "scenariolisttable";
            TableParameters scenarioTableParameters = new TableParameters(scenarioTableTableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            // Passes the raw id value as the parent id and the converted id as the group, and both
            // are saved with the delegate for later paging.
            SSCTableView scenarioTableView = InitScenarioTable(scenarioTableTableViewId, scenarioTableParameters.MaxRows, scenarioTableParameters.CurrentPage, scenarioTableParameters.SortColumn, scenarioTableParameters.IsAsc, Request["id"], groupName);
            dataSerializer.Add(scenarioTableTableViewId, scenarioTableView);
        }

        /// <summary>
        /// 画面上面表的部分
        /// </summary>
        private SSCObjectTableView InitBaseInfoTable(string groupName, string parentGroupName)
        {
            logger.DebugFormat("Enter : {0}.{1}", this.GetType().Name, "InitBaseInfoTable");
            logger.DebugFormat("InitBaseInfoTable.GroupName = {0},ParentGroupName = {1}", groupName, parentGroupName);
            BaseInfoTableModel baseInfoTableModel = new BaseInfoTableModel(this);
            // The order must match ConvertToRows: parent name at index 0, group name at index 1.
            string[] groupInfo = new string[2] {parentGroupName, groupName};
            baseInfoTableModel.SetObject(groupInfo);
            SSCObjectTableView tableView = new SSCObjectTableView();
            tableView.tableModel = baseInfoTableModel;
            logger.DebugFormat("Exit : {0}.{1}", this.GetType().Name, "InitBaseInfoTable");
            return tableView;
        }

        /// <summary>
        /// 画面下部分场景列表
        /// </summary>
        public SSCTableView InitScenarioTable(string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc, string parentID, string groupName)
        {
            logger.DebugFormat("Enter : {0}.{1}", this.GetType().Name, "InitScenarioTable");
            logger.DebugFormat("InitScenarioTable.ParentID = {0},GroupName = {1}", parentID, groupName);
            // The handler and its parameters are saved under the table id before the first call.
            // ScenarioTableDelegateMethod reads its parent and group values back by that id rather
            // than taking them as arguments.
            TableMultiPageSortDelegate method = ScenarioTableDelegateMethod;
            object[] parameters = new object[] { parentID, groupName };
            DPMUtility.SaveTableViewHandler(tableViewId, method, parameters);
            SSCTableView tableView = ScenarioTableDelegateMethod(TableViewOperation.Init, tableViewId, maxRows, currentPage, sortColumn, isAsc);
            logger.DebugFormat("Exit : {0}.{1}", this.GetType().Name, "InitScenarioTable");
            return tableView;
        }
        
        /// <summary>
        /// 场景列表的分页排序处理
        /// </summary>
        private SSCTableView ScenarioTableDelegateMethod(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            // These three values go to GetCurrentColumnSortKey with the chosen column and
            // direction, and the key it returns is passed to the scenario query.
            int[] disableSortCol = new int[3] { 5, 11, 0 };
            int key = DPMUtility.GetCurrentColumnSortKey(disableSortCol, sortColumn, isAsc);
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);
            object[] parameters = DPMUtility.GetTableViewParameters(tableViewId) as object[];
            // p[1] is the group and p[0] the parent id, as saved by InitScenarioTable. Only one
            // page of at most maxRows scenarios is requested, starting at beginNumber.
            ScenarioListInfo actions = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectScenarioOfScenarioGroup(parameters[1] as string, beginNumber, key, maxRows);
            SSCTableModel tableModel = new ScenarioTableModel(this, parameters[0] as string);
            // Four widths are given for three captions. The head row is built by the check-box
            // variant, matching the CheckBox model type.
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(new string[] { Messages.Text_ScenarioName, Messages.Text_Kind, Messages.Text_Edit }, new string[] { "5%", "30%", "45%", "20%" });
            // Row ids come from setRowId in list order, so row i carries the name of scenario i.
            tableModel.SetObjects(actions.ScenarioList.ToArray(), setRowId(actions.ScenarioList));
            tableModel.Sort(sortColumn, isAsc);
            // CountAll, not the page's row count, gives the pager the total number of scenarios.
            SSCTableView tableView = DPMUtility.CreateSSCTableView(tableModel, maxRows, actions.CountAll, currentPage);
            CommonUtility.SaveDetailTableView(tableView, tableViewId);
            return tableView;
        }

        /// <summary>
        /// 设置场景列表的id
        /// </summary>
        private string[] setRowId(IList<IScenarioInfo> scenarioList)
        {
            logger.DebugFormat("Enter : {0}.{1}", this.GetType().Name, "setRowId");
            logger.DebugFormat("setRowId.ScenarioListCount = {0}", scenarioList.Count);
            List<string> rowIds = new List<string>();
            foreach (var item in scenarioList)
            {
                // Duplicate names are kept, and an empty list gives an empty array.
                rowIds.Add(item.ScenarioName);
            }
            logger.DebugFormat("Exit : {0}.{1}", this.GetType().Name, "setRowId");
            return rowIds.ToArray();
        }

        #region table

        private class BaseInfoTableModel : SSCObjectTableModel
        {
            private SSCPage page;

            public BaseInfoTableModel(SSCPage page)
            {
                this.page = page;
            }

            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> rows = new List<SSCTableRow>();
                // Any object that is not a string array yields no rows. An array needs at least
                // two elements, or reading index 1 throws.
                if (obj is string[])
                {
                    string[] groupName = obj as string[];
                    // When the parent name is null or empty, the parent row is left out and the
                    // table holds only the name row.
                    if (!string.IsNullOrEmpty(groupName[0]))
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ParentGroupName, groupName[0]));
                    }
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Name, groupName[1]));
                }
                return rows.ToArray();
            }
        }

        private class ScenarioTableModel : SSCTableModel
        {
            private const string COL_SCENARIONAME = "ScenarioName";
            private const string COL_SCENARIOTYPE = "ScenarioType";
            private const string COL_EDIT = "Edit";

            private SSCPage page;
            private string parentId;

            /// <summary>
            /// ConvertToCell looks up its column index here, so this order fixes the columns as 0
            /// name, 1 type and 2 edit. It must match the three columns given to the base
            /// constructor and the three captions set in ScenarioTableDelegateMethod.
            /// </summary>
            private static string[] tableColList = new string[] 
                                {   "ScenarioName"
                                    ,"ScenarioType"
                                    ,"Edit"
                                };

            public ScenarioTableModel(SSCPage page, string parentId)
                : base(3, TableModelType.CheckBox)
            {
                this.page = page;
                this.parentId = parentId;
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Starts as an empty cell, so the default case returns a cell rather than null.
                SSCTableCell cell = new SSCTableCell();
                IScenarioInfo scenarioInfo = obj as IScenarioInfo;
                GuardParameter guardParameter = DpmAPIManager.GetAPI(page.Session.SessionID).DpmSetting.GuardParameter;
                string IconJsFormat;
                // A column index of 3 or more throws IndexOutOfRangeException before the switch.
                // An obj that is not an IScenarioInfo leaves scenarioInfo null, so the first
                // member access throws.
                switch (tableColList[column])
                {
                    case COL_SCENARIONAME:
                        // The link opens ScenarioDetail.aspx with action show, id set to the
                        // Base64 name and parentID set to the stored parent id.
                        IconJsFormat = GetOpenSettingViewUrl("Resource/Scenario/ScenarioDetail.aspx", "Resource/Scenario/Action/ScenarioDetailAction.aspx", DPMUtility.ConvertToBase64String(scenarioInfo.ScenarioName), parentId);
                        // The plain name is the sort value, so this column sorts by name.
                        cell = DPMUtility.CreateImageLinkSortCell(scenarioInfo.ScenarioName, IconJsFormat, Images.Img_Scenario, scenarioInfo.ScenarioName, scenarioInfo.ScenarioName);
                        break;
                    case COL_SCENARIOTYPE:
                        string scenarioName = ScenarioUtility.GetScenarioType(scenarioInfo.ScenarioTagInfo);
                        // The shown text is derived from the tag info, but the sort value is the
                        // raw tag info, so the column sorts by tag rather than by the shown text.
                        cell = DPMUtility.CreateTextSortCell(scenarioName, scenarioInfo.ScenarioTagInfo);
                        break;
                    case COL_EDIT:
                        string editIconJsFormat = "javascript:editScenario('" + HttpUtility.JavaScriptStringEncode(scenarioInfo.ScenarioName).Replace("\\\"", "\\u0022").Replace("%", "\\u0025") + "','" + DPMUtility.ConvertToBase64String(scenarioInfo.ScenarioName) + "')";
                        cell = DPMUtility.CreatePropertyCell(editIconJsFormat);
                        break;
                    default:
                        // Every tableColList entry has its own case, so this runs only for a name
                        // without one; it then logs and returns the empty cell.
                        logger.DebugFormat("Exit : {0}.{1}", this.GetType().Name, "ConvertToCell");
                        break;
                }
                return cell;
            }

            private string GetOpenSettingViewUrl(string url, string actionUrl, string id, string parentID)
            {
                // The same array is passed as both the view and the action parameters, so both
                // pages receive action show, id and parentID.
                KeyValuePair<string, object>[] parameters = new KeyValuePair<string, object>[3] 
                                        {   new KeyValuePair<string, object>("action", "show")
                                            ,new KeyValuePair<string, object>("id", id)
                                            , new KeyValuePair<string,object>("parentID",parentID)
                                        };
                SettingViewParameter para = new SettingViewParameter(url, actionUrl, parameters, parameters);
                return para.ToJavaScript();
            }
        }

        #endregion
    }
}
