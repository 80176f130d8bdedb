/*
 * An ASP.NET page that dispatches on the "action" request value to one of four handlers:
 * initialising the scenario-assignment view, loading a group subtree, listing a group's machines,
 * or saving a scenario assignment. Three of the handlers write a JSON object to the response for
 * the client script. The machine table is built by MachineTableDelegateMethod, which is registered
 * with DPMUtility under a fixed table id together with the group name. That method reads the group
 * name back by the same id. The submit handler fetches the chosen computer, replaces its Scenario
 * with the requested value and sends the update through the session's DPM API.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using WebConsole.Common.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.ResourceModel;

namespace WebConsole.Dpm.WebPage
{
    public class Resource_Scenario_Action_AssignScenarioFromScenarioAction : SSCPage, IRequiresSessionState
    {
        #region Declare

        private static log4net.ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Type name used as the prefix of every log line this page writes.
        /// </summary>
        private static readonly string pageName = typeof(Resource_Scenario_Action_AssignScenarioFromScenarioAction).Name;

        #endregion Declare

        #region Event

        /// <summary>
        /// Every request passes through this switch. A missing or unknown action only logs a
        /// warning and leaves the response empty.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            DPMUtility.DumpHttpReuest(Request, logger);

            // A null action (parameter absent) matches no case and falls through to default.
            switch (Request["action"])
            {
                case "assign":
                    InitScenarioAssign();
                    break;
                case "submit_assign":
                    AssignScenario();
                    break;
                case "delayLoad":
                    LoadSubMachineTree();
                    break;
                case "getmachines":
                    GetMachines();
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        #endregion Event

        #region Function

        /// <summary>
        /// 初期化する。
        /// </summary>
        private void InitScenarioAssign()
        {
            logger.InfoFormat("Enter : {0} :: InitScenarioAssign", pageName);

            Hashtable tabledata = new Hashtable();
            // The literal comes first, so a missing "from" parameter simply compares false instead
            // of throwing.
            if ("ScenarioGroup".Equals(Request["from"]))
            {
                tabledata.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], Resources.Message.DPM.Global.Title_ApplyScenario, "javascript:return void(0);"));
            }
            else
            {
                // The same parameter set is passed as both argument lists, so the generated script
                // shows ScenarioDetail with action=show and the current id and parentID.
                var settingParameters = new[]{
                    new KeyValuePair<string, object>("action", "show"),
                    new KeyValuePair<string, object>("id", Request["id"]),
                    new KeyValuePair<string, object>("parentID", Request["parentID"])
                };
                string onClickMethodName = new SettingViewParameter("Resource/Scenario/ScenarioDetail.aspx", "Resource/Scenario/Action/ScenarioDetailAction.aspx", settingParameters, settingParameters).ToJavaScript();

                // The path gets an extra clickable node labelled with the request's scenario
                // value, placed before the apply-scenario title.
                tabledata.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], Request["scenario"], onClickMethodName, Resources.Message.DPM.Global.Title_ApplyScenario, "javascript:return void(0);"));
            }

            // Group tree nodes call the client's selectGroup() when clicked.
            SSCTree ssctree = GroupUtility.GetCMPGroupTree("javascript:selectGroup();");
            tabledata.Add("tree", ssctree);
            tabledata.Add("displayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
            // With a null group name, MachineTableDelegateMethod skips the API call, so the
            // initial table comes from a new, unfilled ComputerListInfo.
            tabledata.Add("machinetable", GetMachineTableByGroupName(null));

            // One JSON object carrying nodepath, tree, displayCountCombBox and machinetable.
            Response.Write(JsonSerializer.Instance.ToJson(tabledata));

            logger.InfoFormat("Exit : {0} :: InitScenarioAssign", pageName);
        }

        /// <summary>
        /// 任意の表示したいグループをツリーにロードする。
        /// </summary>
        private void LoadSubMachineTree()
        {
            logger.InfoFormat("Enter : {0} :: LoadSubMachineTree", pageName);

            Hashtable subTableData = new Hashtable();
            // Request["id"] identifies the tree node being expanded; only its subtree is returned.
            subTableData.Add("subTree", GroupUtility.GetSubCMPGroupTree(Request["id"], "javascript:selectGroup();"));

            Response.Write(JsonSerializer.Instance.ToJson(subTableData));

            logger.InfoFormat("Exit : {0} :: LoadSubMachineTree", pageName);
        }

        private void GetMachines()
        {
            logger.InfoFormat("Enter : {0} :: GetMachines", pageName);
            
            string groupid = Request["group"];
            if (!string.IsNullOrEmpty(groupid))
            {
                // An unresolved id is logged but not rejected. The empty name flows on, and the
                // returned table has no machines.
                string groupName = DPMUtility.GetObjectResourceId(groupid);
                if (string.IsNullOrEmpty(groupName))
                {
                    logger.ErrorFormat("Request[\"group\"]({0}) is error.", groupid);
                }

                Hashtable subTableData = new Hashtable();
                subTableData.Add("machinetable", GetMachineTableByGroupName(groupName));

                Response.Write(JsonSerializer.Instance.ToJson(subTableData));
            }
            else
            {
                // No group id: nothing is written to the response.
                logger.Error("Request[\"group\"] is error.");
            }
            
            logger.InfoFormat("Exit : {0} :: GetMachines", pageName);
        }

        private void AssignScenario()
        {
            logger.InfoFormat("Enter : {0} :: AssignScenario", pageName);

            // The whole "machines" value is used as a single computer identifier.
            string machineStrName = Request["machines"];
            if (String.IsNullOrEmpty(machineStrName))
            {
                logger.Error("machineID is null");
                throw new InternalOperationException(7890);
            }
            ComputerIdentifier computerId = new ComputerIdentifier(machineStrName);
            // The computer is fetched first, so the object sent back keeps its current data with
            // only Scenario replaced.
            IComputerInfo computerInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(computerId, GetPowerStatusKind.ByExecution, false);
            // Whatever "scenario" holds is assigned, including null when the parameter is absent.
            computerInfo.MachineInfo.Scenario = Request["scenario"];
            DpmAPIManager.GetAPI(Session.SessionID).Execute.UpdateScenarioAssignment(computerInfo, AssignmentMode.ChangeOnly);

            logger.InfoFormat("Exit : {0} :: AssignScenario", pageName);
        }

        private string[] GetMachineListTableHead()
        {
            // Seven labels that must stay aligned with the seven widths and the seven sort keys.
            // The leading empty label sits before the six model columns.
            return new string[] { 
                string.Empty, 
                Resources.Messages.Text_Name, 
                Resources.Messages.Text_IPAddress, 
                Resources.Messages.Text_MACAddress, 
                Resources.Messages.Text_Status, 
                Resources.Messages.Text_PowerStatus,
                Resources.Messages.Text_ScenarioName };
        }

        private string[] GetMachineListTableHeadSize()
        {
            // Widths add up to 100%: 5+20+10+15+20+10+20.
            return new string[] { "5%", "20%", "10%", "15%", "20%", "10%", "20%" };
        }

        #region Table

        /// <summary>
        /// テーブルを取得する。
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        private SSCTableView GetMachineTableByGroupName(string groupName)
        {
            logger.InfoFormat("Enter : {0} :: GetMachineTableByGroupName", pageName);

            // The id ties together the saved handler, the saved group name and the saved table
            // view.
            string tableViewId = "machinelisttable";
            TableMultiPageSortDelegate tableViewHndler = new TableMultiPageSortDelegate(MachineTableDelegateMethod);
            // Must run before the call below, because MachineTableDelegateMethod gets the group
            // name only by looking it up under tableViewId.
            DPMUtility.SaveTableViewHandler(tableViewId, tableViewHndler, groupName);
            TableParameters parameters = new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            // Of these parameters, only MaxRows, SortColumn and IsAsc are passed on; the first
            // page is requested by passing 1 directly.
            SSCTableView table = MachineTableDelegateMethod(TableViewOperation.Init, tableViewId, parameters.MaxRows, 1, parameters.SortColumn, parameters.IsAsc);

            logger.InfoFormat("Exit : {0} :: GetMachineTableByGroupName", pageName);

            return table;
        }

        /// <summary>
        /// Has the TableMultiPageSortDelegate signature. It fetches one page of a group's direct
        /// member computers and turns them into a table view. It also stores the view under the
        /// table id.
        /// </summary>
        private SSCTableView MachineTableDelegateMethod(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            // One server sort key per header column. GetCurrentColumnSortKey picks the key for the
            // sorted column, combined with the direction.
            int[] sortKeys = new int[] { 2, 8, 3, 0, 0, 5, 0 };
            int sortKey = DPMUtility.GetCurrentColumnSortKey(sortKeys, sortColumn, isAsc);
            // The server-side start position, derived from the page size and the 1-based page
            // number.
            int beginNum = DPMUtility.GetBeginNumber(maxRows, currentPage);

            // The "as" cast yields null if the stored value is not a string, which then skips the
            // fetch below.
            string groupName = DPMUtility.GetTableViewParameters(tableViewId) as string;
            ComputerListInfo machineInfoList = new ComputerListInfo();
            if (!string.IsNullOrEmpty(groupName))
            {
                // The server returns at most maxRows computers starting at beginNum, ordered by
                // sortKey, plus the total count.
                machineInfoList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectCMPOfCMPGrp(groupName, beginNum, sortKey, maxRows);
            }

            SSCTableModel model = new MachineListTableModel();
            model.head = DPMUtility.CreateTableHeadRow(GetMachineListTableHead(), GetMachineListTableHeadSize());
            // Row ids are produced from the same list in the same order, so id i belongs to
            // computer i.
            model.SetObjects(machineInfoList.ComputerList.ToArray(), SetRowId(machineInfoList.ComputerList));
            // The rows of the current page are also ordered by the column and direction the client
            // chose.
            model.Sort(sortColumn, isAsc);

            // CountAll, not the page length, drives the pager, so the page count reflects the
            // whole group.
            SSCTableView table = DPMUtility.CreateSSCTableView(model, maxRows, machineInfoList.CountAll, currentPage);

            CommonUtility.SaveDetailTableView(table, tableViewId);

            return table;
        }

        /// <summary>
        /// UUID+MACの形式の文字列配列を取得する。
        /// </summary>
        /// <param name="machineInfoList"></param>
        /// <returns></returns>
        private string[] SetRowId(IList<IComputerInfo> machineInfoList)
        {
            List<string> returnValue = new List<string>();
            foreach (IComputerInfo computerInfo in machineInfoList)
            {
                // Each id combines the computer's UUID with its primary MAC value.
                returnValue.Add(DPMUtility.CreateComputerUuidMacString(computerInfo.MachineInfo.UUID, computerInfo.MachineInfo.PrimaryMACAddress.MacValue));
            }
            return returnValue.ToArray();
        }

        #endregion Table

        #endregion Function

        #region Private Class

        /// <summary>
        /// Turns each IComputerInfo row into display cells. The column index selects an entry of
        /// tableColList, and the matching case builds the cell.
        /// </summary>
        private class MachineListTableModel : SSCTableModel
        {
            private const string COL_COMPUTERNAME = "Name";
            private const string COL_MAC = "MAC";
            private const string COL_IP = "IP";
            private const string COL_SNRAUSTATUS = "SnrAuStatus";
            private const string COL_POWER = "Power";
            private const string COL_SCENARIONAME = "ScenarioName";

            /// <summary>
            /// Order fixes the cell order: name, IP, MAC, status, power, scenario. This matches the
            /// header labels after the leading empty one.
            /// </summary>
            private static string[] tableColList = new string[] { 
            COL_COMPUTERNAME, 
            COL_IP, 
            COL_MAC, 
            COL_SNRAUSTATUS, 
            COL_POWER,
            COL_SCENARIONAME };

            /// <summary>
            /// Column count comes from the list, six here.
            /// </summary>
            public MachineListTableModel() : base(tableColList.Length, TableModelType.Table) { }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Each row object is one of the computers handed to SetObjects.
                IComputerInfo model = obj as IComputerInfo;
                string computerName = model.MachineInfo.ComputerName;


                SSCTableCell cell = null;
                // column must lie within 0 to 5, the indexes of tableColList.
                switch (tableColList[column])
                {
                    case COL_COMPUTERNAME:
                        cell = SSCTableCell.CreateImageTextCell(computerName, ComputerUtility.GetComputerIcon(model), computerName);
                        break;
                    case COL_MAC:
                        cell = SSCTableCell.CreateTextCell(model.MachineInfo.PrimaryMACAddress.MacValue);
                        break;
                    case COL_IP:
                        cell = SSCTableCell.CreateTextCell(model.MachineInfo.CommunicationIP);
                        break;
                    case COL_SNRAUSTATUS:
                        cell = SSCTableCell.CreateTextCell(ComputerUtility.GetSnrAuStatusString(model.MachineInfo.SnrAuStatus));
                        break;
                    case COL_POWER:
                        string status = ComputerUtility.GetComputerPowerStatus(model);
                        // An empty power status is shown as the invalid-value text and logged,
                        // rather than drawn with a status image.
                        if (string.IsNullOrEmpty(status))
                        {
                            cell = SSCTableCell.CreateTextCell(Resources.Messages.Text_InvaildValue);
                            logger.WarnFormat("{0} :: MachineListTableModel.ConvertToCell, Machine({1})'s Power Status is wrong.", pageName, computerName);
                        }
                        else
                        {
                            cell = SSCTableCell.CreateImageTextCell(status, ComputerUtility.GetCMPPowerStatusImg(model), status);
                        }
                        break;
                    case COL_SCENARIONAME:
                        cell = SSCTableCell.CreateTextCell(model.MachineInfo.Scenario);
                        break;
                }
                // All six names in tableColList have a case, so any valid column yields a cell.
                return cell;
            }
        }

        #endregion Private Class
    }
}
