/*
 * Answers requests for one scenario's detail view, choosing the work by the "action" request value
 * and usually writing a Hashtable back as JSON. The scenario name comes base64-decoded from "id"
 * and its group from "parentID", and both feed the scenario API calls. "show" adds the node path,
 * license-based menus and a display-count box to what "refresh" builds, which is the scenario's
 * two info tables plus its computer table. The computer table is filled by matching the scenario's
 * computer names against all computer properties, then wrapped in MachineListTableModel for cell
 * rendering and in a per-column sort index. The column order in tableColList, the header texts and
 * the sort index must agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Caltetix.Dpm;
using Caltetix.Dpm.CoreCmd;
using Caltetix.Dpm.DpmWebService;
using Caltetix.Dpm.Model;
using WebConsole.Common;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.WebPage
{
    public class Resource_Scenario_Action_ScenarioDetailAction : WebConsole.Dpm.Util.SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }   
        
        private static readonly log4net.ILog logger = DpmLog.WebConsole;

        private class MachineListTableModel : SSCTableModel
        {
            /// <summary>
            /// Position in this array is the column index that ConvertToCell receives; it must
            /// follow the order of the header texts and sort columns built in InitMachineTable.
            /// </summary>
            private static string[] tableColList = new string[] { COL_COMPUTENAME, COL_IP, COL_MAC, COL_GROUPNAME };

            private const string COL_COMPUTENAME = "ComputerName";
            private const string COL_IP = "IP";
            private const string COL_MAC = "Mac";
            private const string COL_GROUPNAME = "GroupName";

            /// <summary>
            /// The column count handed to the base is the array length, four here.
            /// </summary>
            public MachineListTableModel()
                : base(tableColList.Length, TableModelType.WebServerObject)
            {
            }

            /// <summary>
            /// obj is expected to be an IComputerInfo; a column whose name matches no case returns
            /// an empty new SSCTableCell.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                var computerInfo = obj as IComputerInfo;

                SSCTableCell result = new SSCTableCell();

                switch (tableColList[column])
                {
                    case COL_COMPUTENAME:
                        // The nested class has no page Session, so the session ID is read through
                        // HttpContext.Current to reach the active server ID for the computer-group
                        // tree node ID.
                        string treeId = WebConsole.Dpm.Util.DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).ActiveDpmServer.ID,
                            computerInfo.MachineInfo.GroupName, TreeNodeType.ComputerGroup);
                        // Builds a javascript: link calling openMachineDetailFromScenario with
                        // five quoted arguments: two page paths, the computer name, the group tree
                        // node ID and the string combined from UUID and primary MAC.
                        string jsOpenTab = string.Format("javascript:openMachineDetailFromScenario(\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\");"
                            , "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx",
                            computerInfo.MachineInfo.ComputerName, treeId, WebConsole.Dpm.Util.DPMUtility.CreateComputerUuidMacString(computerInfo.MachineInfo.UUID, computerInfo.MachineInfo.PrimaryMACAddress.MacValue));
                        // The computer name is passed both as the first and as the last argument.
                        result = SSCTableCell.CreateImageLinkCell(computerInfo.MachineInfo.ComputerName, jsOpenTab,
                            Resources.Images.Img_Computer_ShutDown, computerInfo.MachineInfo.ComputerName);
                        break;
                    case COL_IP:
                        result = SSCTableCell.CreateTextCell(computerInfo.MachineInfo.CommunicationIP);
                        break;
                    case COL_MAC:
                        result = SSCTableCell.CreateTextCell(computerInfo.MachineInfo.PrimaryMACAddress.MacValue);
                        break;
                    case COL_GROUPNAME:
                        string groupTreeId = WebConsole.Dpm.Util.DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).ActiveDpmServer.ID,
                            computerInfo.MachineInfo.GroupName, TreeNodeType.ComputerGroup);
                        // Same tree node ID scheme as the computer-name column, but the link opens
                        // the group pages with that ID only.
                        string openGroupPath = string.Format("javascript:openGroupDetailFromScenario(\"{0}\",\"{1}\",\"{2}\");"
                            , "Resource/Computer/ComputerGroup.aspx", "Resource/Computer/Action/ComputerGroupAction.aspx"
                            , groupTreeId);
                        result = SSCTableCell.CreateLinkCell(computerInfo.MachineInfo.GroupName, openGroupPath);
                        break;
                }
                return result;
            }
        }



        /// <summary>
        /// Every action decodes id and groupName first, even where they go unused. Only "show",
        /// "refresh" and "deletescenario" break to the shared JSON write at the end; the tree
        /// actions write their own JSON and return, while "checkScenarioStatus", "movescenario" and
        /// unknown actions return without writing anything.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);
            WebConsole.Dpm.Util.DPMUtility.DumpHttpReuest(Request, logger);
            var serializerData = new Hashtable();       
            // id arrives base64-encoded and decodes to the scenario name, which is also sent back
            // as "scenarioName".
            string id = WebConsole.Dpm.Util.DPMUtility.GetStringByBase64Code(Request["id"]);
            string groupName = WebConsole.Dpm.Util.DPMUtility.GetObjectResourceId(Request["parentID"]);
            string action = Request["action"];
            switch (action)
            {
                case "show":
                    SSCMenu nodePath = WebConsole.Dpm.Util.DPMUtility.GetNodepath(Request["parentID"], id, "void(0)");
                    serializerData.Add("nodepath", nodePath);
                    SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioDetail", "Resource", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("ResourceMenu", resourceMenu);
                    SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioDetail", "Configuration", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("ConfigurationMenu", configurationMenu);
                    serializerData.Add("scenarioName", id);
                    serializerData.Add("groupName", groupName);
                    serializerData.Add("machineDisplayCountCombBox", WebConsole.Dpm.Util.DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
                    
                    // InitTable and InitMachineTable add distinct keys, and Hashtable.Add throws
                    // on a repeated key, so each may run only once per serializerData.
                    IScenarioInfo currentScenario = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(id, groupName);
                    InitTable(serializerData, currentScenario);
                    InitMachineTable(serializerData, currentScenario);
                    break;
                case "refresh":
                    IScenarioInfo scenario = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(id, groupName);
                    InitTable(serializerData, scenario);
                    InitMachineTable(serializerData, scenario);
                    break;
                case "deletescenario":
                    // The argument order here is group then name, the reverse of
                    // GetScenarioInfo(id, groupName).
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteScenario(groupName,id);
                    // The raw, still encoded parentID is returned, not the decoded groupName.
                    serializerData.Add("parentID", Request["parentID"]);
                    break;
                case "checkScenarioStatus":
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.CheckScenarioStatus(id);
                    return;
                case "showscenariogroup":
                    SSCTree scenarioTree = WebConsole.Dpm.Util.ScenarioUtility.GetScenarioGroupTree(false);
                    serializerData.Add("tree",scenarioTree);
                    this.Response.Write(JsonSerializer.Instance.ToJson(serializerData));
                    return;
                case "delayLoad":
                    // Unlike the other branches, the raw Request["id"] is passed, not the
                    // base64-decoded id.
                    serializerData.Add("subTree", WebConsole.Dpm.Util.ScenarioUtility.GetSubScenarioGroupTree(Request["id"], false));
                    this.Response.Write(JsonSerializer.Instance.ToJson(serializerData));
                    return;
                case "movescenario":
                    // MoveScenario takes a list, so the single scenario is wrapped in a
                    // one-element list.
                    IList<string> names = new List<string>();
                    names.Add(id);
                    string selectedGroup = WebConsole.Dpm.Util.DPMUtility.GetObjectResourceId(Request["selGroupID"]);
                    // The group chosen in selGroupID comes first, then the scenario's current
                    // group from parentID.
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.MoveScenario(selectedGroup, groupName, names);
                    return;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    return;
            }
            // Reached only from the cases that break out of the switch, so the exit log is written
            // only for them.
            this.Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
        }
        
        /// <summary>
        /// 基本情報テーブルオブジェクトと運用オプションテーブルオブジェクトの作成を行う関数
        /// </summary> 
        private void InitTable(Hashtable dataSerializer,IScenarioInfo scenario)
        {
            // Both tables are built from the same IScenarioInfo and stored under separate keys.
            SSCObjectTableView baseInfoTableView = WebConsole.Dpm.Util.ScenarioUtility.InitBaseInfoTable(scenario);
            dataSerializer.Add("baseInformationTable", baseInfoTableView);        

            SSCObjectTableView optionInfoTableView = WebConsole.Dpm.Util.ScenarioUtility.InitOptionInfoTable(scenario);
            dataSerializer.Add("optionTable", optionInfoTableView);
            
        }

        /// <summary>
        /// 管理コンピューター一覧テーブルオブジェクトの作成を行う関数
        /// </summary> 
        private void InitMachineTable(Hashtable dataSerializer, IScenarioInfo scenario)
        {
            IList<IComputerInfo> scenarioMachines = new List<IComputerInfo>();
            // A null or empty name array leaves scenarioMachines empty and skips loading all
            // computer properties.
            string[] coputerNames = DpmAPIManager.GetAPI(Session.SessionID).Execute.GetComputerNameFromScenario(scenario.ScenarioName);
            if (coputerNames != null)
            {
                if (coputerNames.Count() > 0)
                {
                    IList<IComputerInfo> AllComputerPropertyList = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetAllComputerProperty();
                    if (AllComputerPropertyList != null)
                    {
                        // Rows follow the order of AllComputerPropertyList, not of the name array,
                        // and a name repeated in the array still yields one row per matching
                        // computer; for example, names {B, A} against properties A, B, C give rows
                        // A, B.
                        foreach (IComputerInfo info in AllComputerPropertyList)
                        {
                            if (coputerNames.Contains(info.MachineInfo.ComputerName))
                            {
                                scenarioMachines.Add(info);
                            }
                        }
                    }
                }
            }
            // Header order must match tableColList: name, IP, MAC, group.
            string[] tableParams = new string[] { Resources.Messages.Text_ComputerName, Resources.Messages.Text_IPAddress, Resources.Messages.Text_MACAddress, Resources.Messages.Text_GroupName };
            MachineListTableModel machineTableModel = new MachineListTableModel();
            // The four widths total 100%.
            machineTableModel.head = WebConsole.Dpm.Util.DPMUtility.CreateTableHeadRow(tableParams, new string[] { "30%", "20%", "20%", "30%" });
            // The sort index is built from the same list in the same order, so row i of the array
            // and index i in each sort column refer to the same computer.
            machineTableModel.SetOnePageDataWebServerObjects(scenarioMachines.ToArray(), null, GetMachineTableSortValue(scenarioMachines));
            var tableParameters = new TableParameters("machineTable", WebConsole.Dpm.Util.DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            SSCTableView machineTableView = WebConsole.Dpm.Util.DPMUtility.CreateSSCTableView(machineTableModel, tableParameters.MaxRows, tableParameters.CurrentPage);
            // The view is sorted by the parameters' sort column and direction before it is saved
            // and serialized.
            machineTableView.tableModel.Sort(tableParameters.SortColumn, tableParameters.IsAsc);
            // Saved under the same "machineTable" name used for the TableParameters and the JSON
            // key.
            CommonUtility.SaveDetailTableView(machineTableView, "machineTable");
            dataSerializer.Add("machineTable", machineTableView);        
        }

        /// <summary>
        /// Builds one sort column per table column, each holding the cell value keyed by row index.
        /// The columns are added in tableColList order, so any new table column needs a matching
        /// sort column here at the same position.
        /// </summary>
        private TableSortIndexObject GetMachineTableSortValue(IList<IComputerInfo> scenarioMachines)
        {
            TableSortIndexObject result = new TableSortIndexObject();
            ColumnSortIndexObject computerName = new ColumnSortIndexObject();
            ColumnSortIndexObject ip = new ColumnSortIndexObject();
            ColumnSortIndexObject mac = new ColumnSortIndexObject();
            ColumnSortIndexObject groupName = new ColumnSortIndexObject();

            for (int i = 0; i < scenarioMachines.Count; i++)
            {
                IComputerInfo info = scenarioMachines[i];
                computerName.AddCellSortIndexObject(i, info.MachineInfo.ComputerName);
                ip.AddCellSortIndexObject(i, info.MachineInfo.CommunicationIP);
                mac.AddCellSortIndexObject(i, info.MachineInfo.PrimaryMACAddress.MacValue);
                groupName.AddCellSortIndexObject(i, info.MachineInfo.GroupName);
            }
            result.AddColumnSortIndexObject(computerName);
            result.AddColumnSortIndexObject(ip);
            result.AddColumnSortIndexObject(mac);
            result.AddColumnSortIndexObject(groupName);
            return result;
        }    
    }
}
