/*
 * Serves the computer-group screen as a single JSON endpoint whose behaviour is picked by the
 * "action" request parameter. Page_Load resolves the group name from the "id" tree-node parameter
 * and runs the chosen operation: showing the group, deleting groups or computers, power and
 * scenario commands, moving computers, or checking that a scenario may be applied. Results collect
 * in one Hashtable. Most branches then rebuild the subgroup table through createGroupTable and/or
 * the computer table through createComputerTable, and the table is serialized once at the end. The
 * nested BaseInfoTableModel turns a group's details into the key/value rows that InitBaseInfoTable
 * wraps for display.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using Res = Resources.Message.DPM;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_ComputerGroupAction : SSCPage, IRequiresSessionState
    {
        #region // Page Event
        private static log4net.ILog logger = DpmLog.WebConsole;
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            DPMUtility.DumpHttpReuest(Request, logger);

            Hashtable serializerData = new Hashtable();
            // Resolved before the switch, even for actions that do not use it, so every branch
            // works on the same group name derived from the tree-node "id".
            string groupName = DPMUtility.GetObjectResourceId(Request["id"]);
            ComputerUtility cu = new ComputerUtility();
            string requestAction = Request["action"];
            // The Hashtable is written only after the switch, so an exception inside any branch
            // skips the response entirely. Keys go in through Hashtable.Add, which throws on a
            // duplicate key, so a branch may add each key, and call each table builder, at most
            // once.
            switch (requestAction)
            {
                case "show":
                    #region // Show
                    serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
                    serializerData.Add("groupDisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("groupDisplayCountCombBox"));
                    serializerData.Add("machineDisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
                    IGroupInfo info = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetGroup(groupName);
                    serializerData.Add("baseinformationtable", InitBaseInfoTable(info));
                    // Each menu is built from the Resource/ComputerGroup custom configuration and
                    // filtered by the current license value, so the menu entries can differ
                    // between licenses.
                    SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource",
                                                                                                 "ComputerGroup",
                                                                                                 "Configuration",
                                                                                                 CurrentLicenseValue,
                                                                                                 Resources.Messages.ResourceManager);
                    serializerData.Add("ConfigurationMenu", configurationMenu);
                    SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource",
                                                                                            "ComputerGroup",
                                                                                            "Resource",
                                                                                            CurrentLicenseValue,
                                                                                            Resources.Messages.ResourceManager);
                    serializerData.Add("ResourceMenu", resourceMenu);
                    SSCMenu machinePopMenu =
                        CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerGroup", 
                                                                "MachinePopMenu", 
                                                                CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("machineActionComboBox", machinePopMenu);
                    SSCMenu machineLinkMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerGroup", 
                                                                 "MachineLinkMenu", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("machineLinkMenu", machineLinkMenu);
                    SSCMenu groupPopMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerGroup", 
                                                                 "GroupPopMenu", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("groupActionComboBox", groupPopMenu);
                    createGroupTable(serializerData, groupName);
                    createComputerTable(serializerData, groupName);
                    serializerData.Add("groupName", groupName);
                    // groupID is the Base64 form of the name as returned by the server, while
                    // groupName is the value parsed from the request.
                    serializerData.Add("groupID", DPMUtility.ConvertToBase64String(info.Name));
                    serializerData.Add("parentGroup", info.ParentGroupName);
                    break;
                    #endregion
                case "delete":
                    #region // ComputerGroup_Delete
                    string groupListID = string.Empty;
                    string parentGroup = Request["parentGroup"];
                    // Picks the tree node to return to after deletion. With no parent group, it is
                    // the group-list node under the same manager tree node; otherwise it is the
                    // parent group's node.
                    if (string.IsNullOrEmpty(parentGroup))
                    {
                        groupListID = DPMUtility.CreateTreeNodeId(DPMUtility.GetManagerTreeNodeId(Request["id"]), "00000001", TreeNodeType.ComputerGroupList);
                    }
                    else
                    {
                        groupListID = DPMUtility.CreateTreeNodeId(DPMUtility.GetManagerTreeNodeId(Request["id"]), parentGroup, TreeNodeType.ComputerGroup);
                    }
                    serializerData.Add("GroupListID", groupListID);
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteGroup(groupName);
                    break;
                    #endregion
                case "deletedirectgroup":
                    #region // Delete Direct Group
                    string selected = Request["selected"];
                    // Unlike "delete", the "selected" value goes to DeleteGroup as given, without
                    // tree-node conversion. The refreshed subgroup table is built for
                    // "parentGroup" rather than for the current group.
                    if (string.IsNullOrEmpty(selected))
                    {
                        logger.Error("Parameter is null");
                        throw new InternalOperationException(7890);
                    }
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteGroup(selected);
                    createGroupTable(serializerData, Request["parentGroup"]);
                    break;
                    #endregion
                case "poweron":
                case "shutdown":
                    #region // PowerOn ShutDown
                    // The action name itself ("poweron" or "shutdown") is forwarded along with the
                    // raw "selected" value; the computer table is then rebuilt.
                    cu.SetSelectedComputerPowerState(requestAction, Request["selected"]);
                    createComputerTable(serializerData, groupName);
                    break;
                    #endregion
                case "dispatchsnr":
                case "stopsnr":
                case "removeerror":
                case "executesnr":
                case "removeinterrupt":
                    #region // Scenario Action
                    // All five scenario commands share one call that receives the action name, the
                    // raw "selected" value and the group name.
                    cu.ScenarioAction(requestAction, Request["selected"], groupName);
                    createComputerTable(serializerData, groupName);
                    break;
                    #endregion
                case "deletecomputer":
                    #region // DeleteComputer
                    cu.DeleteSeletedComputer(Request["selected"]);
                    createComputerTable(serializerData, groupName);
                    break;
                    #endregion
                case "refresh":
                    #region // Refresh
                    // Reuses the info variable declared in the "show" section, which is legal
                    // because all switch sections share one scope. Refresh also sends network and
                    // auto-update blocks that "show" does not send.
                    info = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetGroup(groupName);
                    serializerData.Add("baseinformationtable", InitBaseInfoTable(info));
                    serializerData.Add("network", GroupUtility.InitNetWork(new NetworkInfo(info.Network, info.DefaultGateway, info.SubnetMask)));
                    serializerData.Add("autoupdate", GroupUtility.InitAutoUpdate(info.AUTimeSettingInfo));

                    createGroupTable(serializerData, groupName);
                    createComputerTable(serializerData, groupName);
                    break;
                    #endregion
                case "movecomputer":
                    #region // MoveComputer
                    // Only returns the group tree used to choose a destination; the move itself
                    // happens in "submit_movecomputer", and deeper levels come from "delayLoad".
                    SSCTree tree = GroupUtility.GetCMPGroupTree();
                    serializerData.Add("tree", tree);
                    break;
                    #endregion
                case "delayLoad":
                    #region // DelayLoad
                    serializerData.Add("subTree", GroupUtility.GetSubCMPGroupTree(Request["id"]));
                    break;
                    #endregion
                case "submit_movecomputer":
                    #region // Submit_MoveComputer
                    string computers = Request["computers"];
                    // "computers" is expected as a comma-separated list, and each token becomes
                    // its own ComputerIdentifier; "a,b" gives two targets, while an empty string
                    // still gives one empty token.
                    string[] computer = computers.Split(',');

                    IList<ComputerIdentifier> ids = new List<ComputerIdentifier>();
                    foreach (string id in computer)
                    {
                        ComputerIdentifier resourceId = new ComputerIdentifier(id);
                        ids.Add(resourceId);
                    }

                    // Move Computer
                    string groupId = DPMUtility.GetObjectResourceId(Request["selGroupID"]);
                    // The destination is a tree-node ID converted with GetObjectResourceId.
                    // Afterwards both tables are rebuilt for the current group, not for the
                    // destination.
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.MoveComputer(groupId, ids);

                    createComputerTable(serializerData, groupName);
                    createGroupTable(serializerData, groupName);
                    break;
                    #endregion
                case "applysnr":
                    #region // Apply Scenario
                    ComputerIdentifier target = new ComputerIdentifier(Request["selected"]);
                    IComputerInfo item = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetTargetInfo(target.UUID, target.MACAddress, GetPowerStatusKind.Online, 1);
                    // Validate Scenario Status, (Running,Stop scenario are not pemission.)
                    switch (item.MachineInfo.SnrAuStatus)
                    {
                        // A refusal throws before anything is added, so no JSON is written. On
                        // success the only key returned is "uuidMac", holding target.ID.
                        case SnrAuStatus.RUNNING:
                        case SnrAuStatus.STOP:
                        case SnrAuStatus.SCENARIO_RUNNING:
                        case SnrAuStatus.REMOVING:
                            throw new InternalOperationException(string.Format(Resources.Messages.Msg_Error_CannotAssignScenario, item.MachineInfo.ComputerName));
                        default: // Otherwise. allow assign scenario
                            serializerData.Add("uuidMac", target.ID);
                            break;
                    }
                    break;
                    #endregion
                case "getdeleteerrormachines":
                    #region // Request from upper screen(Action.Group.delete)
                    // Takes no action of its own; it only rebuilds the computer table for the
                    // group.
                    createComputerTable(serializerData, groupName);
                    break;
                    #endregion
                default:
                    #region // Default
                    // An unknown action adds nothing, so an empty table is serialized.
                    logger.Warn("Request[\"action\"] is error.");
                    break;
                    #endregion
            }

            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }
        #endregion // Page Event

        #region // Sub Function
        /// <summary>
        /// Lists only the direct subgroups of parentGroupName, on page 1 with the default page
        /// size, sorted by the TableParameters settings. It also stores the view under
        /// "grouplisttable" through CommonUtility.SaveDetailTableView, a step createComputerTable
        /// does not take.
        /// </summary>
        private void createGroupTable(Hashtable serializerData, string parentGroupName)
        {
            IList<IGroupInfo> groups = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectGrpOfCMPGrp(parentGroupName);
            TableParameters groupTableParam = new TableParameters(
                "grouplisttable",
                DPMUtility.GetDefaultDisplayCount(),
                1,
                0,
                true);
            SSCTableView groupListTable = GroupUtility.InitGroupListTable(Request["id"], groups,
                groupTableParam.MaxRows, groupTableParam.CurrentPage);
            groupListTable.tableModel.Sort(groupTableParam.SortColumn, groupTableParam.IsAsc);
            serializerData.Add("grouplisttable", groupListTable);
            CommonUtility.SaveDetailTableView(groupListTable, "grouplisttable");
        }

        /// <summary>
        /// Rebuilds the computer list for groupName on page 1 with the same kind of default
        /// TableParameters, passing the request's "id" node along, under the "machinelisttable"
        /// key.
        /// </summary>
        private void createComputerTable(Hashtable serializerData, string groupName)
        {
            logger.DebugFormat("Enter : {0}.createComputerTable", this.GetType().Name);
            TableParameters tableParam = new TableParameters(
                "machinelisttable",
                DPMUtility.GetDefaultDisplayCount(),
                1,
                0,
                true);
            SSCTableView cmpTable = ComputerUtility.InitCMPListTableObj("machinelisttable",
                tableParam.MaxRows, tableParam.CurrentPage, tableParam.SortColumn, tableParam.IsAsc,
                groupName, Request["id"]);
            serializerData.Add("machinelisttable", cmpTable);
            logger.DebugFormat("Exit : {0}.createComputerTable", this.GetType().Name);
        }

        /// <summary>
        /// The model holds the group through SetObject; its rows are produced by
        /// BaseInfoTableModel.ConvertToRows.
        /// </summary>
        private SSCObjectTableView InitBaseInfoTable(IGroupInfo groupInfo)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);
            BaseInfoTableModel baseInfoTable = new BaseInfoTableModel();
            baseInfoTable.SetObject(groupInfo);
            SSCObjectTableView baseInfoTableView = new SSCObjectTableView();
            baseInfoTableView.tableModel = baseInfoTable;
            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
            return baseInfoTableView;
        }
        #endregion // Sub Function

        /// <summary>
        /// Base Information Table
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Returns an empty array for anything that is not an IGroupInfo. For a group it emits,
            /// in this order: a parent-name row (only when the group has a parent), the name row, a
            /// network header spanning two columns followed by the network rows, and an auto-update
            /// header spanning two columns followed by the auto-update rows. A top-level group
            /// therefore starts with its name row.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> resultRows = new List<SSCTableRow>();
                if (obj is IGroupInfo)
                {
                    IGroupInfo info = obj as IGroupInfo;
                    // parentGroupName
                    if (!string.IsNullOrEmpty(info.ParentGroupName))
                    {
                        resultRows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ParentGroupName, info.ParentGroupName));
                    }

                    // groupName
                    resultRows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Name, info.Name));

                    // Network Information
                    resultRows.Add(DPMUtility.CreateColSpanTableRow(Resources.Messages.Text_Net_Set, 2));
                    List<SSCTableRow> net = GroupUtility.GetGroupNetWorkInfoRows(new NetworkInfo(info.Network, info.DefaultGateway, info.SubnetMask));
                    resultRows.AddRange(net);
                    // AU Information
                    resultRows.Add(DPMUtility.CreateColSpanTableRow(Resources.Messages.Text_RegisterComputerAUSetting, 2));
                    List<SSCTableRow> rowAU = GroupUtility.GetGroupAutoUpdateInfoRows(info.AUTimeSettingInfo);
                    resultRows.AddRange(rowAU);
                }

                return resultRows.ToArray();
            }
        }
    }
}
