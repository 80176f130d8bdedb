/*
 * Backs the dialog that assigns a scenario to one machine chosen from a group tree. "assign"
 * returns the breadcrumb, group tree, page-size combo box and a machine table built with no group,
 * so no machine query is made. "delayLoad" returns one subtree when a tree node is expanded, and
 * "getmachines" returns the machine table for the chosen group. "submit_assign" writes the
 * scenario onto the selected machine. The table is built by MachineTableDelegateMethod, which
 * reads its group from state saved under "machinelisttable" rather than from an argument.
 * MachineListTableModel turns each computer into cells by column name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Resources;
using Resources.Message.DPM;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_Action_AssignScenarioFromScenarioAction : SSCPage
    {
        /// <summary>
        /// Static, so it is shared by all requests and by the nested table model.
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Uses the declared class name, so log lines stay stable regardless of the runtime type
        /// GetType() would report.
        /// </summary>
        private static readonly String pageName = typeof(Resource_Scenario_Action_AssignScenarioFromScenarioAction).Name;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);
            // Each case writes its own response, or none; Page_Load itself writes nothing.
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
                // An unknown action is only logged, and the response body stays empty.
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);

        }

        private void InitScenarioAssign()
        {
            logger.InfoFormat("Enter : {0} :: InitScenarioAssign", pageName);
            Hashtable dataSerializer = new Hashtable();
            // Opened from a scenario group, the breadcrumb is the parent node plus a non-navigable
            // apply-scenario title.
            if ("ScenarioGroup".Equals(Request["from"]))
            {
                dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"],
                                                                      Resources.Message.DPM.Global.Title_ApplyScenario,
                                                                      "javascript:return void(0);"));
            }
            else
            {
                // The same three parameters ("action"=show, the scenario id and the parent id) are
                // passed as both the page and the action parameters for the scenario detail view.
                KeyValuePair<string, object>[] preActions = new KeyValuePair<string, object>[3]{
                    new KeyValuePair<string, object>("action", "show"), new KeyValuePair<string,object>("id", Request["id"]),
                    new KeyValuePair<string,object>("parentID", Request["parentID"])
                };
                // The scenario name in the breadcrumb becomes a link that reopens that scenario's
                // detail page, followed by the non-navigable apply-scenario title.
                String onclick = new SettingViewParameter(
                    "Resource/Scenario/ScenarioDetail.aspx",
                    "Resource/Scenario/Action/ScenarioDetailAction.aspx",
                    preActions, preActions).ToJavaScript();
                dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"],
                                                                      Request["scenario"],
                                                                      onclick,
                                                                      Resources.Message.DPM.Global.Title_ApplyScenario,
                                                                      "javascript:return void(0);"));
            }
            // Every tree node calls selectGroup() when clicked; subtrees loaded later use the same
            // handler.
            SSCTree tree = GroupUtility.GetCMPGroupTree("javascript:selectGroup();");
            dataSerializer.Add("tree", tree);
            dataSerializer.Add("displayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
            // A null group leaves the delegate without a group, so the initial table is built
            // without an API query.
            dataSerializer.Add("machinetable", GetMachineTableByGroupName(null));
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0} :: InitScenarioAssign", pageName);
        }

        private void LoadSubMachineTree()
        {
            logger.InfoFormat("Enter : {0} :: LoadSubMachineTree", pageName);
            Hashtable dataSerializer = new Hashtable();
            // Returns only the children of the node in "id", for lazy expansion of the tree.
            dataSerializer.Add("subTree", GroupUtility.GetSubCMPGroupTree(Request["id"], "javascript:selectGroup();"));

            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0} :: LoadSubMachineTree", pageName);
        }

        private void GetMachines()
        {
            logger.InfoFormat("Enter : {0} :: GetMachines", pageName);
            string groupName = Request["group"];
            // Without a "group" value, only an error is logged and no JSON is written.
            if (!String.IsNullOrEmpty(groupName))
            {
                string groupId = DPMUtility.GetObjectResourceId(groupName);
                // A group name that resolves to no id is logged, but the table is still built; the
                // empty id makes the delegate skip the API query.
                if (String.IsNullOrEmpty(groupId))
                {
                    logger.ErrorFormat("Request[\"group\"]({0}) is error.",groupName);
                }
                Hashtable dataSerializer = new Hashtable();
                dataSerializer.Add("machinetable", GetMachineTableByGroupName(groupId));
                Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            }
            else
            {
                logger.Error("Request[\"group\"] is error.");
            }

            logger.InfoFormat("Exit : {0} :: GetMachines", pageName);
        }

        private void AssignScenario()
        {
            logger.InfoFormat("Enter : {0} :: AssignScenario", pageName);
            string machine = Request["machines"];
            // Rejects the request with InternalOperationException(7890) before any API call when
            // no machine was chosen.
            if (String.IsNullOrEmpty(machine))
            {
                logger.Error("machineID is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }
            // The "machines" value is taken as a single identifier; it is not split.
            ComputerIdentifier computerId = new ComputerIdentifier(machine);
            // Loads the machine without querying power status, since only its scenario field is
            // changed.
            IComputerInfo computer = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(computerId, GetPowerStatusKind.None, false);
            // Only the scenario is changed on the fetched object; every other field goes back to
            // the API as it was loaded.
            computer.MachineInfo.Scenario = Request["scenario"];
            DpmAPIManager.GetAPI(Session.SessionID).Execute.UpdateScenarioAssignment(computer,
                                                                                    AssignmentMode.Machine);
            logger.InfoFormat("Exit : {0} :: AssignScenario", pageName);
        }

        /// <summary>
        /// Seven headers, the first left blank; they pair by position with the widths below.
        /// </summary>
        private String[] GetMachineListTableHead()
        {
            return new String[] { String.Empty, Messages.Text_Name, Messages.Text_IPAddress,
                                            Messages.Text_MACAddress,Messages.Text_Status,Messages.Text_PowerStatus,
                                            Messages.Text_ScenarioName};
        }

        private String[] GetMachineListTableHeadSize()
        {
            // The widths add up to 100% (5+20+10+15+20+10+20).
            return new String[] { "5%", "20%", "10%", "15%", "20%", "10%", "20%" };
        }

        /// <summary>
        /// Despite its parameter name, GetMachines passes a resource id here, and
        /// InitScenarioAssign passes null.
        /// </summary>
        private SSCTableView GetMachineTableByGroupName(String groupName)
        {
            logger.InfoFormat("Enter : {0} :: GetMachineTableByGroupName", pageName);
            string tableViewId = "machinelisttable";
            SSCPage.TableMultiPageSortDelegate sortTableDelegate = MachineTableDelegateMethod;
            // MachineTableDelegateMethod reads the group back through
            // DPMUtility.GetTableViewParameters under the same table id, so this save must come
            // before the first build below.
            DPMUtility.SaveTableViewHandler(tableViewId, sortTableDelegate, groupName);
            SSCPage.TableParameters tableParameters = new SSCPage.TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            // The first build always shows page 1, with the default sort column and direction.
            SSCTableView machineTable = MachineTableDelegateMethod(SSCPage.TableViewOperation.Init, tableViewId, tableParameters.MaxRows, 1, tableParameters.SortColumn, tableParameters.IsAsc);
            logger.InfoFormat("Exit : {0} :: GetMachineTableByGroupName", pageName);
            return machineTable;
        }

        private SSCTableView MachineTableDelegateMethod(SSCPage.TableViewOperation tableViewOperation,
                                                   String tableViewId, int maxRows, int currentPage,
                                                   int sortColumn, bool isAsc)
        {
            // One entry per displayed column, fed to DPMUtility.GetCurrentColumnSortKey with the
            // chosen column and direction; for example, sortColumn 1 selects the entry 8.
            int[] cloumnOrder = new int[7]{
                2,
                8,
                3,
                0,
                0,
                5,
                0
            };

            int currentSortColumn = DPMUtility.GetCurrentColumnSortKey(cloumnOrder, sortColumn, isAsc);

            // The starting row for the server query is derived from the page size and the
            // requested page.
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);

            // The group comes from the state saved with this table id, not from a method argument.
            String groupName = DPMUtility.GetTableViewParameters(tableViewId) as String;

            ComputerListInfo computerListInfo = new ComputerListInfo();
            // With no group, the default ComputerListInfo is used and the API is not called.
            if (!String.IsNullOrEmpty(groupName))
            {
                computerListInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectCMPOfCMPGrp(groupName,
                                                                beginNumber,
                                                                currentSortColumn,
                                                                maxRows);
            }

            SSCTableModel model = new MachineListTableModel();
            model.head = DPMUtility.CreateTableHeadRow(GetMachineListTableHead(),GetMachineListTableHeadSize()); ;
            // The objects and their row ids come from the same list in the same order, so row i's
            // id belongs to computer i.
            model.SetObjects(new List<IComputerInfo>(computerListInfo.ComputerList).ToArray(), SetRowId(computerListInfo.ComputerList));
            model.Sort(sortColumn, isAsc);
            // CountAll, not the page's row count, drives the pager, since the API returns only one
            // page of rows.
            SSCTableView machinelisttable = DPMUtility.CreateSSCTableView(model, maxRows, computerListInfo.CountAll, currentPage);

            CommonUtility.SaveDetailTableView(machinelisttable, tableViewId);
            return machinelisttable;
        }

        /// <summary>
        /// Builds one row id per computer from its UUID and primary MAC address, in list order.
        /// </summary>
        private String[] SetRowId(IList<IComputerInfo> machineInfoList)
        {
            List<String> idList = new List<String>();
            foreach (IComputerInfo computer in machineInfoList)
            {
                idList.Add(DPMUtility.CreateComputerUuidMacString(computer.MachineInfo.UUID, computer.MachineInfo.PrimaryMACAddress.MacValue));
            }

            return idList.ToArray();
        }

        /// <summary>
        /// A six-column model of REF_OBJ type; ConvertToCell maps a column index to a name through
        /// tableColList and builds that cell from the computer object.
        /// </summary>
        private class MachineListTableModel : SSCTableModel
        {
            const string COL_COMPUTERNAME = "Name";
            const string COL_MAC = "MAC";
            const string COL_IP = "IP";
            const string COL_SNRAUSTATUS = "SnrAuStatus";
            const string COL_POWER = "Power";
            const string COL_SCENARIONAME = "ScenarioName";
            /// <summary>
            /// This order fixes the column indexes: 0 name, 1 IP, 2 MAC, 3 status, 4 power, 5
            /// scenario. It matches the header order after the blank first header.
            /// </summary>
            private static string[] tableColList = new string[] { 
                COL_COMPUTERNAME,COL_IP,COL_MAC, COL_SNRAUSTATUS, COL_POWER, COL_SCENARIONAME
            };
            public MachineListTableModel()
                : base(tableColList.Length, TableModelType.REF_OBJ)
            {
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                IComputerInfo computer = obj as IComputerInfo;

                String uuidMac = DPMUtility.CreateComputerUuidMacString(computer.MachineInfo.UUID, computer.MachineInfo.PrimaryMACAddress.MacValue);
                String name = ComputerUtility.GetComputerDisplayName(computer);
                String col = tableColList[column];

                SSCTableCell cell = null;
                // Matches on the column name, so reordering tableColList moves columns without
                // changing this switch.
                switch (col)
                {
                    case COL_COMPUTERNAME:
                        cell = SSCTableCell.CreateImageTextCell(name, ComputerUtility.GetComputerIcon(computer), name);
                        break;
                    case COL_MAC:
                        cell = SSCTableCell.CreateTextCell(computer.MachineInfo.PrimaryMACAddress.MacValue);
                        break;
                    case COL_IP:
                        cell = SSCTableCell.CreateTextCell(computer.MachineInfo.CommunicationIP);
                        break;
                    case COL_SNRAUSTATUS:
                        cell = SSCTableCell.CreateTextCell(ComputerUtility.GetSnrAuStatusString(computer.MachineInfo.SnrAuStatus));
                        break;
                    case COL_POWER:
                        String powerStatus = ComputerUtility.GetComputerPowerStatus(computer);
                        // An empty power status shows the invalid-value text without an icon and
                        // logs a warning naming the machine.
                        if (String.IsNullOrEmpty(powerStatus))
                        {
                            cell = SSCTableCell.CreateTextCell(Messages.Text_InvaildValue);
                            logger.WarnFormat("{0} :: MachineListTableModel.ConvertToCell, Machine({1})'s Power Status is wrong.", pageName, name);
                            break;
                        }

                        cell = SSCTableCell.CreateImageTextCell(powerStatus, ComputerUtility.GetCMPPowerStatusImg(computer), powerStatus);
                        break;
                    case COL_SCENARIONAME:
                        cell = SSCTableCell.CreateTextCell(computer.MachineInfo.Scenario);
                        break;
                }
                return cell;
            }
        }
    }
}
