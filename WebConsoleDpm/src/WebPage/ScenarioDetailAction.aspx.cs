/*
 * Answers requests for one deployment scenario by switching on the action request value,
 * collecting results in a Hashtable and writing it out as a single JSON object. The show and
 * refresh actions load the scenario through the session's API object. InitTable then fills the
 * basic, option and disk tables, and InitMachineTable fills the machine table; show also adds
 * navigation and menu data. For the disk table, GetDiskData parses the scenario's bracketed disk
 * strings into DiskInfo rows, and DiskTableModel renders them in either a three-column or a
 * four-column layout depending on the backup kind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.SessionState;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using System.Web;
using WebConsole.Dpm.Util;
using WebConsole.Common.Util;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Session state is required because every API call is looked up by Session.SessionID, and the
    /// machine table model reads the session again through HttpContext.Current.
    /// </summary>
    public class Resource_Scenario_Action_ScenarioDetailAction : SSCPage, IRequiresSessionState
    {
        #region Field

        /// <summary>
        /// Static logger shared by the page and its nested table models; DiskTableModel writes to
        /// it when asked for a column it does not know.
        /// </summary>
        private static readonly log4net.ILog logger = DpmLog.WebConsole;

        #endregion

        #region Properties

        /// <summary>
        /// The profile.
        /// </summary>
        protected ProfileCommon Profile
        {
            // Casts the untyped Context.Profile to the site's generated profile type.
            get { return (ProfileCommon)Context.Profile; }
        }

        /// <summary>
        /// The application instance.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            // Casts the running application object to the site's global application class.
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        #endregion

        #region Events

        /// <summary>
        /// The page_ load.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Entry and exit are logged around the whole dispatch, so a missing exit entry marks a
            // request that threw.
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);
            DPMUtility.DumpHttpReuest(Request, logger);
            // Collects every value returned to the browser. Hashtable.Add throws on a repeated
            // key, so each branch and the helpers it calls must use distinct key names.
            Hashtable dataSerializer = new Hashtable();
            // The id parameter carries the scenario name in Base64 and is decoded here. The
            // delayLoad branch uses the raw Request["id"] instead.
            string nodeName = DPMUtility.GetStringByBase64Code(Request["id"]);
            // parentID is turned into the resource id of the scenario's group. Delete, move and
            // scenario lookup all pass it together with the name.
            string resourceId = DPMUtility.GetObjectResourceId(Request["parentID"]);
            string action = Request["action"];
            switch (action)
            {
                // Full page load: navigation path, two license-filtered menus, name, display-count
                // combo box, group name, and then the same tables that refresh builds.
                case "show":
                    // Builds the breadcrumb from the parent node and the decoded name; the literal
                    // is passed as the link target, so this last crumb does nothing when clicked.
                    SSCMenu nodePath = DPMUtility.GetNodepath(Request["parentID"], nodeName, "void(0)");
                    dataSerializer.Add("nodepath", nodePath);
                    // The menu set is picked by page, section and the current license value, and
                    // its labels are localized through the Messages resources; the Configuration
                    // menu below differs only in the section key.
                    SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                        "Resource",
                        "ScenarioDetail",
                        "Resource",
                        CurrentLicenseValue,
                        Resources.Messages.ResourceManager);

                    dataSerializer.Add("ResourceMenu", resourceMenu);
                    SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                        "Resource",
                        "ScenarioDetail",
                        "Configuration",
                        CurrentLicenseValue,
                        Resources.Messages.ResourceManager);
                    dataSerializer.Add("ConfigurationMenu", configurationMenu);
            
                    dataSerializer.Add(
                        "scenarioName",
                        nodeName);
                    //create display combbox
                    dataSerializer.Add("machineDisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
                    // Any failure to find the scenario surfaces here as an exception from the API.
                    // That aborts the response before anything is written.
                    IScenarioInfo scenario = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(nodeName, resourceId);

                    dataSerializer.Add("groupName", scenario.ScenarioGroupName);
                    // InitTable must receive the loaded scenario because both the disk table
                    // layout and the ImageFileKind flag depend on its backup and tag data.
                    InitTable(dataSerializer, scenario); 
                    InitMachineTable(dataSerializer, scenario);
                    break;
                // Refresh returns only the five table-related keys, without menus or navigation,
                // so the client can redraw the tables in place.
                case "refresh":
                    IScenarioInfo scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(nodeName, resourceId);
                    InitTable(dataSerializer, scenarioInfo);
                    InitMachineTable(dataSerializer, scenarioInfo);
                    break;
                case "deletescenario":
                    // Two name checks run in a fixed order. The first failure (7932) uses an
                    // unformatted message; the second (7930) formats the decoded name into its
                    // message. Either one throws before the API is called, so no response body is
                    // written.
                    if (!CommonUtility.CheckHWScenarioName(nodeName))
                    {
                        string msg = ErrorMessage.GetErrorMessage(7932);
                        throw new OperationException(7932, msg);
                    }

                    if (!CommonUtility.CheckScenarioName(nodeName))
                    {
                        string msg = ErrorMessage.GetErrorMessage(7930);
                        msg = string.Format(msg, nodeName);
                        throw new OperationException(7930, msg);
                    }
                    // Deletes within the group given by parentID. The raw parentID is echoed back
                    // so the client can return to the parent node.
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteScenario(resourceId, nodeName);
                    dataSerializer.Add("parentID", Request["parentID"]);
                    break;

                case "checkScenarioStatus":
                    // Same validation as deletescenario, in the same order. A valid name only
                    // triggers the status check on the server and returns an empty JSON object.
                    if (!CommonUtility.CheckHWScenarioName(nodeName))
                    {
                        string msg = ErrorMessage.GetErrorMessage(7932);
                        throw new OperationException(7932, msg);
                    }

                    if (!CommonUtility.CheckScenarioName(nodeName))
                    {
                        string msg = ErrorMessage.GetErrorMessage(7930);
                        msg = string.Format(msg, nodeName);
                        throw new OperationException(7930, msg);
                    }

                    DpmAPIManager.GetAPI(Session.SessionID).Resource.CheckScenarioStatus(nodeName);
                    break;

                case "showscenariogroup":
                    // Returns the full scenario group tree for the move dialog; the false argument
                    // is passed the same way to the lazy sub-tree call below.
                    SSCTree tree = ScenarioUtility.GetScenarioGroupTree(false);
                    dataSerializer.Add("tree", tree);
                    break;
                case "delayLoad":
                    // Lazy tree expansion passes the raw, still-encoded id straight to the
                    // sub-tree builder.
                    dataSerializer.Add("subTree", ScenarioUtility.GetSubScenarioGroupTree(Request["id"],false));
                    break;
                case "movescenario":
                    {
                        // The target group comes from selGroupID. If it resolves to the current
                        // group id, the move is rejected with a localized error before the API is
                        // called.
                        string newGroupId = DPMUtility.GetObjectResourceId(Request["selGroupID"]);
                        if (resourceId.Equals(newGroupId))
                            throw new InternalOperationException(Resources.Messages.Msg_Error_InvalidateSelectForMove);

                        // MoveScenario takes a list, so the single decoded name is wrapped. The
                        // branch is braced so that scenarios is scoped apart from scenarios2
                        // below.
                        List<string> scenarios = new List<string>() { nodeName };
                        DpmAPIManager.GetAPI(Session.SessionID).Resource.MoveScenario(newGroupId, resourceId, scenarios);
                        break;
                    }
                case "checkshwSenario":
                    // Splits the scenarios parameter into names and runs only the first name check
                    // on each. The first failing name throws 7932. If all pass, an empty JSON
                    // object is returned.
                    List<string> scenarios2 = new List<string>(CommonUtility.StringSplit(Request["scenarios"]));
                    for (int i = 0; i < scenarios2.Count; i++)
                    {
                        if (!CommonUtility.CheckHWScenarioName(scenarios2[i]))
                        {
                            string msg = ErrorMessage.GetErrorMessage(7932);
                            throw new OperationException(7932, msg);
                        }
                    }
                    break;
                default:
                    // An unknown or missing action is only logged; the response is still the
                    // serialized empty Hashtable.
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            // Runs for every branch that did not throw, so each action returns a JSON object,
            // possibly with no members.
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
        }

        #endregion

        /// <summary>
        /// Splits a disk string on '[' and strips the last character of the second piece. For
        /// example, "1[2]" gives ["1","2"], while "1" gives ["1"]. An empty string gives one empty
        /// piece. Pieces after a second '[' are returned unchanged.
        /// </summary>
        private List<string> GetDiskAndPartition(string data)
        {
            string[] disk0part2 = data.Split('[');
            if (disk0part2.Length > 1)
            {
                disk0part2[1] = disk0part2[1].Substring(0, disk0part2[1].Length - 1);
            }
            return disk0part2.ToList();
        }

        /// <summary>
        /// One row of the disk table. The plain disk fields fill the three-column layout, and the
        /// source/destination fields fill the four-column layout; GetDiskData only ever fills one
        /// of the two sets.
        /// </summary>
        private class DiskInfo
        { 
           private string disknum;
            private string partitionnum;            
            private string srcdisknum;
            private string srcpartitionnum;
            private string desdisknum;
            private string despartitionnum;
            /// <summary>
            /// Stays false unless the partition text has the pattern checked in GetDiskData.
            /// </summary>
            private bool fullsector;

            public string DiskNum
            {
                get { return disknum; }
                set { disknum = value; }
            }

            public string PartitionNum
            {get { return partitionnum; }
                set { partitionnum = value; }
            }

               public string Srcdisknum
            {
                   get { return srcdisknum; }
                set { srcdisknum = value; }
            }

            public string SrcPartitionNum
               { get { return srcpartitionnum; }
                set { srcpartitionnum = value; }
            }

            public string Desdisknum
            {
                   get { return desdisknum; }
                set { desdisknum = value; }
            }

            public string DesPartitionNum
            {get { return despartitionnum; }
                set { despartitionnum = value; }
            }
            
            public bool Fullsector
            {
                get { return fullsector; }
                set { fullsector = value; }
            }
        }

           /// <summary>
           /// Table model for the disk rows. The restore flag picks which column-name list maps a
           /// column index to a DiskInfo property.
           /// </summary>
           private class DiskTableModel : SSCTableModel
           {
               private const string COL_DISK = "disk";
               /// <summary>
               /// These constants only match ConvertToCell cases to list positions; they are
               /// compared with each other and never shown.
               /// </summary>
               private const string COL_PARTITION = "partiton";
               private const string COL_SRCDISK = "srcdisk";
               private const string COL_SRCPARTITION = "srcpartiton";
               private const string COL_DESCDISK = "desdisk";
               private const string COL_DESPARTITION = "despartiton";
               private const string COL_FULLSECTOR = "fullSETCOER";
               /// <summary>
               /// When true, cells come from the source/destination fields; when false, from disk,
               /// partition and full-sector.
               /// </summary>
               private bool flag;
               /// <summary>
               /// The index in each list is the display column. Their lengths, three and four, must
               /// match the column count that CreateDiskTableView passes to the constructor.
               /// </summary>
               static string[] tableColList = new []{COL_DISK, COL_PARTITION, COL_FULLSECTOR};
               static string[] retableColList = new[] { COL_SRCDISK, COL_SRCPARTITION, COL_DESCDISK, COL_DESPARTITION };

               public DiskTableModel(int columnCount, bool restroeFlag)
                   : base(columnCount)
               {
                   this.flag = restroeFlag;
               }

               /// <summary>
               /// Looks up the column name by index in the list chosen by flag, then reads the
               /// matching DiskInfo property. An index beyond the list throws. A name with no case
               /// leaves the empty cell created above and logs a debug line.
               /// </summary>
               public override SSCTableCell ConvertToCell(object obj, int column)
               {
                   SSCTableCell cell = new SSCTableCell();
                   DiskInfo item = obj as DiskInfo;
                   if (flag)
                   {
                       var colName = retableColList[column];
                       switch (colName)
                       {
                           case COL_SRCDISK:
                               cell = SSCTableCell.CreateTextCell(item.Srcdisknum);
                               break;

                           case COL_SRCPARTITION:
                               cell = SSCTableCell.CreateTextCell(item.SrcPartitionNum);
                               break;

                           case COL_DESCDISK:
                               cell = SSCTableCell.CreateTextCell(item.Desdisknum);
                               break;

                           case COL_DESPARTITION:
                               cell = SSCTableCell.CreateTextCell(item.DesPartitionNum);
                               break;

                           default:
                               logger.DebugFormat("Exit : {0}.ConvertToCell", GetType().Name);
                               break;
                       }
                   }
                   else
                   {
                       var colName = tableColList[column];
                       switch (colName)
                       {
                           case COL_DISK:
                               cell = SSCTableCell.CreateTextCell(item.DiskNum);
                               break;

                           case COL_PARTITION:
                               cell = SSCTableCell.CreateTextCell(item.PartitionNum);
                               break;

                           case COL_FULLSECTOR:
                               // Turns the boolean into one of two localized labels, so the table
                               // never shows true or false.
                               cell = SSCTableCell.CreateTextCell(item.Fullsector ? Resources.Messages.Text_FullSector : Resources.Messages.Text_ValidSector);
                               break;

                           default:
                               logger.DebugFormat("Exit : {0}.ConvertToCell", GetType().Name);
                               break;
                       }
                   }
                   return cell;
               }
           }

           /// <summary>
           /// Appends rows to the given list and returns that same list. For kind One, each
           /// BackupDiskInfo string becomes one row. For kind Two, RestoreDiskInfoFrom[i] and
           /// RestoreDiskInfoTo[i] form one row, so the two lists must be the same length. Any
           /// other kind adds no rows.
           /// </summary>
           private List<DiskInfo> GetDiskData(IScenarioInfo sceanrio, List<DiskInfo> data)
           {
               if (sceanrio.BackupInfo.SelectBackup == ImageFileKind.One)
               {
                   for (int i = 0; i < sceanrio.BackupInfo.BackupDiskInfo.Count; i++)
                   {
                       var diskinfo=new DiskInfo();
                        List<string> disknum;
                        disknum = GetDiskAndPartition(sceanrio.BackupInfo.BackupDiskInfo[i]);
                        // A string without '[' fills both disk and partition with the same value;
                        // with a bracket, the text before and inside it are used.
                        if (disknum.Count == 1)
                        {
                            diskinfo.DiskNum = disknum[0];
                            diskinfo.PartitionNum = disknum[0];
                        }
                        else if (disknum.Count > 1)
                        {
                            diskinfo.DiskNum = disknum[0];
                            diskinfo.PartitionNum = disknum[1];
                        }
                        // Example: "0[a-f]" gives partition "a-f", which splits on '-' into "a"
                        // and "f". The first piece is "a", ignoring case, and the second is "f",
                        // so Fullsector becomes true. Any other second piece sets false, and a
                        // first piece other than "a" leaves the default false.
                        var nums = diskinfo.PartitionNum.Split( '-');
                        if (nums[0].Equals("a", StringComparison.OrdinalIgnoreCase))
                        {
                            if (nums[1].Equals("f", StringComparison.OrdinalIgnoreCase))
                                diskinfo.Fullsector = true;
                            else if (nums[1].Equals("v", StringComparison.OrdinalIgnoreCase))
                                diskinfo.Fullsector = false;
                            else
                                diskinfo.Fullsector = false;
                        }
                        data.Add(diskinfo);
                                                
                   }
                   return data;
       
               }
               else if (sceanrio.BackupInfo.SelectBackup == ImageFileKind.Two)
               {
                   // Source and destination strings are parsed independently with the same
                   // one-piece/two-piece rule as kind One. No full-sector parsing is done here.
                   for (int i = 0; i < sceanrio.BackupInfo.RestoreDiskInfoFrom.Count; i++)
                   {
                       var diskinfo=new DiskInfo();
                       
                        List<string> disknum=new List<string>();
                        disknum = GetDiskAndPartition(sceanrio.BackupInfo.RestoreDiskInfoFrom[i]);
                        if (disknum.Count == 1)
                        {
                            diskinfo.Srcdisknum = disknum[0];
                            diskinfo.SrcPartitionNum = disknum[0];
                        }
                        else if (disknum.Count > 1)
                        {
                            diskinfo.Srcdisknum = disknum[0];
                            diskinfo.SrcPartitionNum = disknum[1];
                        }
                        disknum = GetDiskAndPartition(sceanrio.BackupInfo.RestoreDiskInfoTo[i]);
                        if (disknum.Count == 1)
                        {
                            diskinfo.Desdisknum = disknum[0];
                            diskinfo.DesPartitionNum = disknum[0];
                        }
                        else if (disknum.Count > 1)
                        {
                            diskinfo.Desdisknum = disknum[0];
                            diskinfo.DesPartitionNum = disknum[1];
                        }

                         data.Add(diskinfo);
                   }
               }
               return data;
           }


           /// <summary>
           /// Picks the layout from the same backup kind that GetDiskData used. Kind Two gets four
           /// restore columns with the restore flag; every other kind gets the three backup
           /// columns. A kind that produced no rows therefore shows an empty three-column table.
           /// </summary>
           private SSCTableView CreateDiskTableView(List<DiskInfo> diskNum, IScenarioInfo scenario)
           {
               var tableView = new SSCTableView();
               bool flag=false;
               int colNum;
               string[] diskrow;
               string[] cellwidth;
               if (scenario.BackupInfo.SelectBackup == ImageFileKind.Two)
               {
                   colNum = 4;
                   diskrow = new[] { Resources.Messages.Text_SrcDiskNumber, Resources.Messages.Text_SrcPartitionNumber, Resources.Messages.Text_DestDiskNumber, Resources.Messages.Text_DestPartitionNumber };
                   cellwidth = new[] { "10%", "10%", "10%", "10%", "10%" };
                   flag = true;
               }
               else
               {
                   colNum = 3;
                   diskrow = new[] { Resources.Messages.Text_DiskNumber, Resources.Messages.Text_PartitionNumber, Resources.Messages.Text_Processingmode };
                   cellwidth = new[] { "30%", "20%", "10%", "10%" };
               }
                // The flag passed here must match the header choice above, or cells would be read
                // from the wrong DiskInfo fields.
                var tableModel = new DiskTableModel(colNum,flag);

               tableModel.SetObjects(diskNum.ToArray());
               tableModel.head =DPMUtility.CreateTableHeadRow(diskrow, cellwidth);
               // The row count passed is the full list size, so all disk rows appear on one page.
               tableView = DPMUtility.CreateSSCTableView(tableModel, diskNum.Count);
               return tableView;
           }



        /// <summary>
        /// The init table.
        /// </summary>
        /// <param name="dataSerializer">
        /// The data serializer.
        /// </param>
        /// <param name="scenario">
        /// The scenario.
        /// </param>
        private void InitTable(Hashtable dataSerializer, IScenarioInfo scenario)
        {
            // The basic and option tables are built entirely by the scenario utility class; this
            // page only stores them under fixed keys.
            SSCObjectTableView baseInfomationTable = ScenarioUtility.InitBaseInfoTable(scenario);
            dataSerializer.Add("baseInformationTable", baseInfomationTable);

            SSCObjectTableView optionTable = ScenarioUtility.InitOptionInfoTable(scenario);
            dataSerializer.Add("optionTable", optionTable);

            List<DiskInfo> diskNum=new List<DiskInfo>();
            // Starts from an empty list, so the table holds only the rows GetDiskData adds for
            // this scenario.
            diskNum = GetDiskData(scenario,diskNum);

            dataSerializer.Add("diskTable", CreateDiskTableView(diskNum,scenario));

            // ImageFileKind is true when the scenario's tag kinds include unicast or multicast,
            // and false for every other kind or an empty set. The client receives only this
            // boolean.
            var kinds = ScenarioUtility.GetScenarioTypeKind(scenario.ScenarioTagInfo);
            bool imageFile = false;
            if ((kinds.Contains(ScenarioKiand.Unicast)) || (kinds.Contains(ScenarioKiand.Multicast)))
            {
                imageFile = true;
            }
            dataSerializer.Add("ImageFileKind", imageFile);
            
        }

        /// <summary>
        /// The init machine table.
        /// </summary>
        /// <param name="dataSerializer">
        /// The data serializer.
        /// </param>
        /// <param name="scenario">
        /// The scenario.
        /// </param>
        private void InitMachineTable(Hashtable dataSerializer, IScenarioInfo scenario)
        {
            // The empty list is replaced at once by the API result, which is looked up by scenario
            // name only.
            IList<IComputerInfo> scenarioMachines = new List<IComputerInfo>();
            scenarioMachines = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputerInfoFromScenario(scenario.ScenarioName);

            string id = "machineTable";
            MachineListTableModel tableModel = new MachineListTableModel();
            // The four header titles and widths line up with the column list order in
            // MachineListTableModel.
            tableModel.head = DPMUtility.CreateTableHeadRow(
                new[] { Resources.Messages.Text_MachineName, 
                    Resources.Messages.Text_IPAddress, 
                    Resources.Messages.Text_MACAddress, 
                    Resources.Messages.Text_GroupName }, 
                new[] { "30%", "20%", "20%", "30%" });
            // All machines are loaded in one batch; the sort index built below lets the model sort
            // rows without rendering cells.
            tableModel.SetOnePageDataWebServerObjects(scenarioMachines.ToArray(), (string[])null, GetMachineTableSortValue(scenarioMachines));
            // Default display count and first page; sorting is then applied with the column and
            // direction held in these parameters.
            TableParameters param = new TableParameters(id, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            SSCTableView tableView = DPMUtility.CreateSSCTableView(tableModel, param.MaxRows, param.CurrentPage);
            tableView.tableModel.Sort(param.SortColumn, param.IsAsc);
            // The finished view is stored under the same id used as its JSON key, so later
            // requests for this table can find it.
            CommonUtility.SaveDetailTableView(tableView, id);
            dataSerializer.Add("machineTable", tableView);
        }

        /// <summary>
        /// Builds one sort column per table column, keyed by row index. The columns must be added
        /// in the model's column order: name, IP, MAC, group.
        /// </summary>
        private TableSortIndexObject GetMachineTableSortValue(IList<IComputerInfo> scenarioMachines)
        {
            TableSortIndexObject tableSortIndexObject = new TableSortIndexObject();
            ColumnSortIndexObject columnComputerName = new ColumnSortIndexObject();
            ColumnSortIndexObject columnIP = new ColumnSortIndexObject();
            ColumnSortIndexObject columnMac = new ColumnSortIndexObject();
            ColumnSortIndexObject columnGroupName = new ColumnSortIndexObject();

            for (int i = 0; i < scenarioMachines.Count; i++)
            {
                var scenarioMachine = scenarioMachines[i];
                // Sorts by computer name, falling back to host name when the computer name is null
                // or empty, so unnamed machines still get a key.
                columnComputerName.AddCellSortIndexObject(i, string.IsNullOrEmpty(scenarioMachine.MachineInfo.ComputerName) ? scenarioMachine.MachineInfo.HostName : scenarioMachine.MachineInfo.ComputerName);
                columnIP.AddCellSortIndexObject(i, scenarioMachine.MachineInfo.CommunicationIP);
                columnMac.AddCellSortIndexObject(i, scenarioMachine.MachineInfo.PrimaryMACAddress.MacValue);
                columnGroupName.AddCellSortIndexObject(i, scenarioMachine.MachineInfo.GroupName);
            }

            tableSortIndexObject.AddColumnSortIndexObject(columnComputerName);
            tableSortIndexObject.AddColumnSortIndexObject(columnIP);
            tableSortIndexObject.AddColumnSortIndexObject(columnMac);
            tableSortIndexObject.AddColumnSortIndexObject(columnGroupName);
            return tableSortIndexObject;
        }

        /// <summary>
        /// View-only model for the assigned machines. Name and group cells become links that call
        /// client-side functions with page paths and a tree node id.
        /// </summary>
        private class MachineListTableModel : SSCTableModel
        {
            #region constants for columns
            private const string COL_COMPUTENAME = "ComputerName";
            private const string COL_IP = "IP";
            private const string COL_MAC = "Mac";
            private const string COL_GROUPNAME = "GroupName";
            /// <summary>
            /// Column index is the position in this list, and the base constructor takes its length
            /// as the column count.
            /// </summary>
            private static string[] tableColList = new string[] { COL_COMPUTENAME, COL_IP, COL_MAC, COL_GROUPNAME, };
            #endregion

            public MachineListTableModel() : base(tableColList.Length, TableModelType.VIEW_ONLY) { }

            /// <summary>
            /// Maps the column index to its name and builds that cell. The name and group cases
            /// each look up the active server through the current request's session to build a
            /// computer-group tree node id.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                IComputerInfo machine = obj as IComputerInfo;
                //column name
                string colNameColID = tableColList[column];
                SSCTableCell cell = new SSCTableCell();

                switch (colNameColID)
                {
                    case COL_COMPUTENAME:
                        string nodeId = DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer.ID,
                                                                    machine.MachineInfo.GroupId, 
                                                                    TreeNodeType.ComputerGroup);
                        // The client function receives the detail page, its action page, the
                        // computer name, the group node id and a combined UUID/MAC string, in that
                        // order.
                        string url = string.Format("javascript:openMachineDetailFromScenario(\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\");",
                                             new string[] { 
                                            "Resource/Computer/ComputerDetail.aspx",
                                            "Resource/Computer/Action/ComputerDetailAction.aspx",
                                            machine.MachineInfo.ComputerName,
                                            nodeId,
                                            DPMUtility.CreateComputerUuidMacString(machine.MachineInfo.UUID,
                                                machine.MachineInfo.PrimaryMACAddress.MacValue) });
                        // The display name from ComputerUtility is passed twice, once as the cell
                        // text and once as the last argument. The same fixed image is used for
                        // every machine.
                        cell = SSCTableCell.CreateImageLinkCell(ComputerUtility.GetComputerDisplayName(machine),
                                                                url,
                                                                Resources.Images.Img_Computer_ShutDown,
                                                                ComputerUtility.GetComputerDisplayName(machine));
                        break;

                    case COL_IP:
                        cell = SSCTableCell.CreateTextCell(machine.MachineInfo.CommunicationIP);
                        break;

                    case COL_MAC:
                        cell = SSCTableCell.CreateTextCell(machine.MachineInfo.PrimaryMACAddress.MacValue);
                        break;


                    case COL_GROUPNAME:
                        string groupId = DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer.ID,
                                                                    machine.MachineInfo.GroupId, 
                                                                    TreeNodeType.ComputerGroup);

                        // Links to the group page with the group's tree node id built just above;
                        // the group name is the visible text.
                        string url3 = string.Format("javascript:openGroupDetailFromScenario(\"{0}\",\"{1}\",\"{2}\");",
                                             new string[] { 
                                            "Resource/Computer/ComputerGroup.aspx",
                                            "Resource/Computer/Action/ComputerGroupAction.aspx",
                                            groupId
                                            });
                        cell = SSCTableCell.CreateLinkCell(
                            machine.MachineInfo.GroupName,
                            url3);
                        break;
                }
                // Any column name without a case returns the empty cell created before the switch.
                return cell;
            }
        }
    }

}
