/*
 * Answers the requests of a scenario confirmation screen and always replies with a hashtable
 * serialized to JSON, unless an exception is thrown first. With action "show" it gathers the
 * chosen scenario's base info, its disk or partition rows, its options and its target machines.
 * With action "submit" it starts the scenario for a machine group or for a list of machine ids.
 * Targets come from a comma-separated id list in extensionData or, when that is empty, from the
 * group resolved through parentID. During "show" a scenario-to-machine map is stored in session
 * under one key and read back by CMPListTableModel, and the paged machine list of a group is built
 * by a delegate registered under its table id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using Resources;

using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>實施シナリオ確認画面表示アクションを扱うベースページです。</summary>
    public class Resource_Computer_Action_ScenarioExecuteConfirmAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        #region "private fields"

        /// <summary>
        /// Shared by the page and its nested table models; DiskTableModel writes a debug entry
        /// through it when a column name falls outside its switch.
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;

        /// <summary>The page name</summary>
        private static readonly String pageName = typeof(Resource_Computer_Action_ScenarioExecuteConfirmAction).Name;

        /// <summary>String for storing ScenarioMachines</summary>
        private static readonly String scenarioMachinesKey = "ScenarioExecuteConfirmScenarioMachines";

        #endregion

        /// <summary>The CMP List table model</summary>
        private class CMPListTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Class Constructor
            /// </summary>
            /// <param name="sscPage">SSCPage</param>
            public CMPListTableModel(SSCPage sscPage)
            {
                // With this constructor _groupFlag keeps its false default, so the object set on
                // the model is read as a scenario name and the rows come from the session map.
                this.sscPage = sscPage;
            }

            /// <summary>
            /// Class Constructor
            /// </summary>
            public CMPListTableModel(SSCPage sscPage, bool groupFlag)
            {
                // The page is kept because the row labels are its local resources, read through
                // GetLocalResourceObject.
                this.sscPage = sscPage;
                // True means the object set on the model is a group name that yields one row;
                // false means it is a scenario name whose machines are listed from session.
                this._groupFlag = groupFlag;
            }

            /// <summary>
            /// Convert object to row data.
            /// </summary>
            /// <param name="obj">Data object.</param>
            /// <returns>The table row data array.</returns>
            public override SSCTableRow[] ConvertToRows(Object obj)
            {
                // When nothing matches, an empty array is returned and the table shows no rows
                // instead of failing.
                List<SSCTableRow> valueList = new List<SSCTableRow>();
                if (!_groupFlag)
                {
                    string scenarioName = obj as string;
                    // Reads the map that Page_Load saved under scenarioMachinesKey during a "show"
                    // request with machine ids; the as cast yields null for any other type, and
                    // the check below then leaves the table empty.
                    Dictionary<string, List<string>> scenarioMachines = CommonUtility.GetDetailViewDataFromSession(scenarioMachinesKey) as Dictionary<string, List<string>>;
                    if (scenarioMachines != null && scenarioMachines.ContainsKey(scenarioName) && scenarioMachines[scenarioName] != null)
                    {
                        // Only the first machine carries the label, so the list reads as one
                        // labelled block. For example, machines pc01 and pc02 give the rows
                        // (label, pc01) and (empty, pc02).
                        for (int i = 0; i < scenarioMachines[scenarioName].Count; i++)
                        {
                            if (i == 0)
                            {
                                valueList.Add(DPMUtility.CreateKeyValueTableRow(
                                    (string)sscPage.GetLocalResourceObject("Text_CMPName"), scenarioMachines[scenarioName][i]));
                            }
                            else
                            {
                                valueList.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, scenarioMachines[scenarioName][i]));
                            }
                        }
                    }
                }
                else
                {
                    // In group mode the whole table is a single labelled row holding the group
                    // name, and there is no session lookup.
                    string groupName = obj as string;
                    valueList.Add(DPMUtility.CreateKeyValueTableRow(
                                           (string)sscPage.GetLocalResourceObject("Text_CMPGroupName"), groupName));
                }

                return valueList.ToArray();

            }

            // <summary>local web page</summary>
            private SSCPage sscPage = null;

            private bool _groupFlag = false;
        }

        /// <summary>
        /// Computer List One Table Model
        /// </summary>
        public class ComputerListOneTableModel : SSCTableModel
        {
            //第一次／CMPマシン

            /// <summary>The computerList table column count</summary>
            private const int COLUMNCOUNT = 2;

            /// <summary>parent ID for trace</summary>
            private String _parentID = String.Empty;

            /// <summary>The count</summary>
            private int count = 0;

            /// <summary>local web page</summary>
            private SSCPage sscPage = null;
            /// <summary>
            ///  Initializes a new instance of the ComputerListOneTableModel class
            /// </summary>
            /// <param name="sscPage">SSCPage</param>
            public ComputerListOneTableModel(SSCPage sscPage) : base(COLUMNCOUNT, TableModelType.Row)
            {
                // The base class is set to two columns in row mode; the page supplies the
                // localized label for the first row.
                this.sscPage = sscPage;
            }

            /// <summary>
            /// Convert object to cell data.
            /// </summary>
            /// <param name="obj">Data object.</param>
            /// <param name="column">Column index.</param>
            /// <returns>The table cell data.</returns>
            public override SSCTableCell ConvertToCell(Object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                switch (column)
                {
                    case 0:
                        // count belongs to the instance and rises only on column 0 calls, so with
                        // one such call per row the label lands on the first row this instance
                        // converts. CMPTableDelegateMethod creates a new instance for each page,
                        // so every page starts with the label.
                        if (count == 0)
                        {
                            cell = SSCTableCell.CreateTextCell((string)sscPage.GetLocalResourceObject("Text_CMPName"));
                        }
                        else
                        {
                            cell = SSCTableCell.CreateTextCell(string.Empty);
                        }

                        count++;
                        break;

                    case 1:
                        // The row object is the machine name string itself, as returned by
                        // GetSNROfCMPGrp.
                        cell = SSCTableCell.CreateTextCell((String)obj);
                        break;
                    default:
                        break;
                }

                // Column indexes other than 0 and 1 get the empty cell created at the top.
                return cell;
            }
        }

        /// <summary>DiskInfo</summary>
        private class DiskInfo
        {
            /// <summary>Prop</summary>
            private string disknum;

            /// <summary>Prop</summary>
            private string partitionnum;

            /// <summary>Prop</summary>
            private string srcdisknum;

            /// <summary>Prop</summary>
            private string srcpartitionnum;

            /// <summary>Prop</summary>
            private string desdisknum;

            /// <summary>Prop</summary>
            private string despartitionnum;

            /// <summary>Prop</summary>
            private bool fullsector;

            /// <summary>Prop</summary>
            public string DiskNum
            {
                // Disk backup rows fill DiskNum, PartitionNum and Fullsector; restore rows fill
                // the Src and Des pairs instead and leave the others null or false.
                get { return disknum; }
                set { disknum = value; }
            }

            /// <summary>Prop</summary>
            public string PartitionNum
            {
                get { return partitionnum; }
                set { partitionnum = value; }
            }

            /// <summary>Prop</summary>
            public string Srcdisknum
            {
                // Restore source and destination values are filled from RestoreDiskInfoFrom and
                // RestoreDiskInfoTo at the same index.
                get { return srcdisknum; }
                set { srcdisknum = value; }
            }

            /// <summary>Prop</summary>
            public string SrcPartitionNum
            {
                get { return srcpartitionnum; }
                set { srcpartitionnum = value; }
            }

            /// <summary>Prop</summary>
            public string Desdisknum
            {
                get { return desdisknum; }
                set { desdisknum = value; }
            }

            /// <summary>Prop</summary>
            public string DesPartitionNum
            {
                get { return despartitionnum; }
                set { despartitionnum = value; }
            }

            /// <summary>Prop</summary>
            public bool Fullsector
            {
                // Stays false unless the bracketed part of the spec parses as a-f, so rows without
                // that marker show the valid-sector text.
                get { return fullsector; }
                set { fullsector = value; }
            }
        }

        /// <summary>DiskTableModel</summary>
        private class DiskTableModel : SSCTableModel
        {
            /// <summary>Diskcol</summary>
            private const String COL_DISK = "disk";

            /// <summary>ParitionCol</summary>
            private const String COL_PARTITION = "partiton";

            /// <summary>Srccol</summary>
            private const String COL_SRCDISK = "srcdisk";

            /// <summary>Srcpartition</summary>
            private const String COL_SRCPARTITION = "srcpartiton";

            /// <summary>DestDiskcol</summary>
            private const String COL_DESCDISK = "desdisk";

            /// <summary>Destpartition</summary>
            private const String COL_DESPARTITION = "despartiton";

            /// <summary>Fullsectorcol</summary>
            private const String COL_FULLSECTOR = "fullSETCOER";

            /// <summary>Array tableColList</summary>
            private static String[] tableColList = { COL_DISK, COL_PARTITION, COL_FULLSECTOR };

            /// <summary>restoreColList</summary>
            private static String[] retableColList = { COL_SRCDISK, COL_SRCPARTITION, COL_DESCDISK, COL_DESPARTITION };

            /// <summary>bool falg</summary>
            private bool flag;

            /// <summary>
            /// Initializes a new instance of the DiskTableModel class
            /// </summary>
            /// <param name="columnCount">table column count </param>
            /// <param name="restroeFlag">whether it is restore</param>
            public DiskTableModel(int columnCount, bool restroeFlag)
                : base(columnCount)
            {
                // flag selects which name array maps column indexes, so columnCount must not
                // exceed that array's length: 4 for restore and 3 otherwise, which is what
                // CreateDiskTableView passes.
                flag = restroeFlag;
            }

            /// <summary>
            /// Convert object to cell data.
            /// </summary>
            /// <param name="obj">Data object.</param>
            /// <param name="column">Column index.</param>
            /// <returns>The table cell data.</returns>
            public override SSCTableCell ConvertToCell(Object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                // Every object set on this model is a DiskInfo built by GetDiskData.
                DiskInfo diskData = obj as DiskInfo;
                if (flag == true)
                {
                    // The column index is turned into a column name first, so cell content follows
                    // the array order: source disk, source partition, destination disk,
                    // destination partition.
                    String col = retableColList[column];
                    switch (col)
                    {
                        case COL_SRCDISK:
                            cell = SSCTableCell.CreateTextCell(diskData.Srcdisknum);
                            break;
                        case COL_SRCPARTITION:
                            cell = SSCTableCell.CreateTextCell(diskData.SrcPartitionNum);
                            break;
                        case COL_DESCDISK:
                            cell = SSCTableCell.CreateTextCell(diskData.Desdisknum);
                            break;
                        case COL_DESPARTITION:
                            cell = SSCTableCell.CreateTextCell(diskData.DesPartitionNum);
                            break;
                        default:
                            logger.DebugFormat("Exit : {0}.ConvertToCell", this.GetType().Name);
                            break;
                    }
                }
                else
                {
                    // The non-restore order is disk, partition, then sector mode.
                    String col = tableColList[column];
                    switch (col)
                    {
                        case COL_DISK:
                            cell = SSCTableCell.CreateTextCell(diskData.DiskNum);
                            break;
                        case COL_PARTITION:
                            cell = SSCTableCell.CreateTextCell(diskData.PartitionNum);
                            break;
                        case COL_FULLSECTOR:
                            // false maps to the valid-sector text and true maps to the full-sector
                            // text.
                            cell = SSCTableCell.CreateTextCell(diskData.Fullsector == false ? Messages.Text_ValidSector : Messages.Text_FullSector);
                            break;
                        default:
                            logger.DebugFormat("Exit : {0}.ConvertToCell", this.GetType().Name);
                            break;
                    }
                }

                return cell;
            }
        }

        /// <summary>
        /// session
        /// </summary>
        protected new ProfileCommon Profile
        {
            // Hides the base Profile with the site's typed profile by casting the context's
            // profile.
            get { return (ProfileCommon)this.Context.Profile; }
        }

        /// <summary>
        /// application
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            // Likewise exposes the context's application instance as the site's global application
            // class.
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /*
         *  リクエストの処理
         *
         */

        /// <summary>
        /// 画面初期化
        /// </summary>
        /// <param name="sender">The </param>
        /// <param name="e">The </param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every path that does not throw ends by writing serializerData; for "submit" and for
            // unknown actions that table stays empty.
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            // Keys are added with Hashtable.Add, which throws on a duplicate key, so each branch
            // may add a given key at most once.
            Hashtable serializerData = new Hashtable();
            String actionTitle = Resources.Message.DPM.Global.Title_ScenarioComfim;

            switch (Request["action"])
            {
                case "show":
                    {
                        // A non-empty extensionData holds comma-separated machine ids; an empty
                        // one means the request targets a group.
                        var ids = Request["extensionData"];

                        if (string.IsNullOrEmpty(ids))
                        {
                            var groupId = Request["groupName"];
                            // Group mode requires groupName even though the group itself is
                            // resolved from parentID below.
                            if (string.IsNullOrEmpty(groupId))
                            {
                                logger.Error("groupName is null");
                                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                            }

                            serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], actionTitle, "void(0)"));

                            serializerData.Add("parentID", Request["parentID"]);
                            serializerData.Add("from", Request["from"]);
                            serializerData.Add("networkReflect", Request["networkReflect"]);

                            // ComputerGroupbatch lists every scenario returned for the group and
                            // pages the group's machines; any other source shows the single
                            // scenario named in scenarioName.
                            if ("ComputerGroupbatch".Equals(Request["from"]))
                            {
                                // The group's resource id comes from parentID, while groupName is
                                // only echoed back to the client.
                                string groupResId = DPMUtility.GetObjectResourceId(Request["parentID"]);

                                List<string> snrNameList;
                                int snrCount;
                                // Called with 0, 0 and an empty scenario name; only the out list
                                // of scenario names and its count are used here.
                                // CMPTableDelegateMethod calls the same method to get paged
                                // machine rows.
                                DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Resource.GetSNROfCMPGrp(
                                    groupResId,
                                    0,
                                    0,
                                    string.Empty,
                                    (ReflectSign)CommonUtility.ConvertStringToEnum(typeof(ReflectSign), Request["networkReflect"]),
                                    out snrNameList,
                                    out snrCount);

                                // An empty list stops the request with an error instead of showing
                                // an empty confirmation, and it guarantees that snrNameList[0]
                                // exists below.
                                if (snrNameList.Count == 0)
                                {
                                    throw new InternalOperationException(Resources.Messages.Msg_Error_ExecuteSnrs);
                                }
                                // The whole scenario list goes to the client as an array for the
                                // selector.
                                serializerData.Add("scenarioName", snrNameList.ToArray());
                                serializerData.Add("parentPage", "group");
                                serializerData.Add("machineNameCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
                                serializerData.Add("groupName", Request["groupName"]);

                                string selectScenarioName = null;
                                // A scenario chosen in the selector wins, and otherwise the first
                                // one returned is used. For example, the list backupA, restoreB
                                // with no selectScenario shows backupA.
                                if (String.IsNullOrEmpty(Request["selectScenario"]))
                                {
                                    selectScenarioName = snrNameList[0];
                                }
                                else
                                {
                                    selectScenarioName = Request["selectScenario"];
                                }

                                // Builds the paged machine table for the selected scenario and
                                // registers its paging delegate; the same parsed ReflectSign is
                                // used for both API calls.
                                this.createComputerTable(serializerData, groupResId, selectScenarioName, (ReflectSign)CommonUtility.ConvertStringToEnum(typeof(ReflectSign), Request["networkReflect"]));

                                serializerData.Add("selectScenario", selectScenarioName);

                                // All the detail tables below describe only the selected scenario,
                                // not every scenario in the list.
                                IScenarioInfo scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(selectScenarioName);

                                SSCObjectTableView baseInfoTableSSCView = ScenarioUtility.InitBaseInfoTable(scenarioInfo);
                                serializerData.Add("snrinformationtable", baseInfoTableSSCView);

                                List<DiskInfo> diskInfo = new List<DiskInfo>();
                                GetDiskData(scenarioInfo, diskInfo);
                                serializerData.Add("diskTable", CreateDiskTableView(diskInfo, scenarioInfo));

                                // ImageFileKind is sent as true only when the scenario's tags
                                // include system backup or disk backup; the two other "show" paths
                                // apply the same rule.
                                List<ScenarioKiand> scenarioKinds = ScenarioUtility.GetScenarioTypeKind(scenarioInfo.ScenarioTagInfo);
                                bool showImgFileFlg = false;
                                if (scenarioKinds.Contains(ScenarioKiand.System_Backup) || scenarioKinds.Contains(ScenarioKiand.Disk_Backup))
                                {
                                    showImgFileFlg = true;
                                }

                                serializerData.Add("ImageFileKind", showImgFileFlg);

                                SSCObjectTableView optionSSCView = ScenarioUtility.InitOptionInfoTable(scenarioInfo);
                                serializerData.Add("optionTable", optionSSCView);
                            }
                            else
                            {
                                // get resourceGroup
                                IScenarioInfo scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(Request["scenarioName"]);

                                // Here the scenario comes straight from the scenarioName
                                // parameter; no scenario list or machine table is built, only one
                                // group-name row through InitCMPListTable in group mode.
                                SSCObjectTableView baseInfoTable = ScenarioUtility.InitBaseInfoTable(scenarioInfo);
                                serializerData.Add("snrinformationtable", baseInfoTable);

                                serializerData.Add("scenarioName", Request["scenarioName"]);

                                List<DiskInfo> diskInfo = new List<DiskInfo>();
                                GetDiskData(scenarioInfo, diskInfo);
                                serializerData.Add("diskTable", CreateDiskTableView(diskInfo, scenarioInfo));

                                List<ScenarioKiand> scenarioKinds = ScenarioUtility.GetScenarioTypeKind(scenarioInfo.ScenarioTagInfo);
                                bool showImgFileFlg = false;
                                if (scenarioKinds.Contains(ScenarioKiand.System_Backup) || scenarioKinds.Contains(ScenarioKiand.Disk_Backup))
                                {
                                    showImgFileFlg = true;
                                }

                                serializerData.Add("ImageFileKind", showImgFileFlg);

                                SSCObjectTableView optionSSCView = ScenarioUtility.InitOptionInfoTable(scenarioInfo);
                                serializerData.Add("optionTable", optionSSCView);

                                // true selects group mode, so the model receives the group name
                                // rather than a scenario name.
                                SSCObjectTableView cmpListSSCView = InitCMPListTable(Request["groupName"], true);
                                serializerData.Add("CMPListTable", cmpListSSCView);

                                serializerData.Add("parentPage", "group");
                                serializerData.Add("groupName", Request["groupName"]);
                            }
                        }
                        else
                        {
                            // Each id is parsed by ComputerIdentifier; the three branches below
                            // differ in which machines they read and in how they set the
                            // breadcrumb and parentPage.
                            var machines = ids.Split(',');

                            String scenarioName = string.Empty;

                            /// Save group information
                            Dictionary<string, List<string>> scenarioMachines = new Dictionary<string, List<string>>();

                            // Without parentID every listed machine is looked up and grouped by
                            // its assigned scenario. For example, pc01 and pc02 on backupA and
                            // pc03 on restoreB give backupA mapped to pc01 and pc02, and restoreB
                            // mapped to pc03.
                            if (string.IsNullOrEmpty(Request["parentID"]))
                            {
                                for (int i = 0; i < machines.Length; i++)
                                {
                                    ComputerIdentifier id = new ComputerIdentifier(machines[i]);
                                    IComputerInfo info = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(id, GetPowerStatusKind.DontGet, false);
                                    if (!scenarioMachines.ContainsKey(info.MachineInfo.Scenario))
                                    {
                                        List<string> machineNames = new List<string>();
                                        machineNames.Add(ComputerUtility.GetComputerDisplayName(info));
                                        scenarioMachines.Add(info.MachineInfo.Scenario, machineNames);
                                    }
                                    else
                                    {
                                        scenarioMachines[info.MachineInfo.Scenario].Add(ComputerUtility.GetComputerDisplayName(info));
                                    }
                                }

                                // The dictionary keys become the selector entries, and the default
                                // is the first key in the dictionary's enumeration order.
                                var scnanrios = new String[scenarioMachines.Count];
                                scenarioMachines.Keys.CopyTo(scnanrios, 0);

                                serializerData.Add("scenarioName", scnanrios);

                                if (String.IsNullOrEmpty(Request["selectScenario"]))
                                {
                                    scenarioName = scnanrios[0];
                                }
                                else
                                {
                                    scenarioName = Request["selectScenario"];
                                }

                                serializerData.Add("selectScenario", scenarioName);

                                // parentPage falls back to group when the request gives none.
                                if (String.IsNullOrEmpty(Request["parentPage"]))
                                {
                                    serializerData.Add("parentPage", "group");
                                }
                                else
                                {
                                    serializerData.Add("parentPage", Request["parentPage"]);
                                }

                                // This branch builds the breadcrumb from Request["id"], while the
                                // other branches use parentID.
                                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"], actionTitle, "javascript:return void(0);"));
                            }
                            else if ("ComputerGroup".Equals(Request["from"]))
                            {
                                // Uses the same grouping as the branch above, but the breadcrumb
                                // comes from parentID and no parentPage is added.
                                for (int i = 0; i < machines.Length; i++)
                                {
                                    ComputerIdentifier id = new ComputerIdentifier(machines[i]);
                                    IComputerInfo info = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(id, GetPowerStatusKind.DontGet, false);
                                    if (!scenarioMachines.ContainsKey(info.MachineInfo.Scenario))
                                    {
                                        List<string> machineNames = new List<string>();
                                        machineNames.Add(ComputerUtility.GetComputerDisplayName(info));
                                        scenarioMachines.Add(info.MachineInfo.Scenario, machineNames);
                                    }
                                    else
                                    {
                                        scenarioMachines[info.MachineInfo.Scenario].Add(ComputerUtility.GetComputerDisplayName(info));
                                    }
                                }

                                var scnanrios = new String[scenarioMachines.Count];
                                scenarioMachines.Keys.CopyTo(scnanrios, 0);

                                serializerData.Add("scenarioName", scnanrios);

                                if (String.IsNullOrEmpty(Request["selectScenario"]))
                                {
                                    scenarioName = scnanrios[0];
                                }
                                else
                                {
                                    scenarioName = Request["selectScenario"];
                                }

                                serializerData.Add("selectScenario", scenarioName);
                                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], actionTitle, "void(0)"));
                            }
                            else
                            {
                                // From a single computer only the first id is used and that
                                // machine's own scenario is shown; scenarioName is sent as a plain
                                // string here rather than an array.
                                ComputerIdentifier id = new ComputerIdentifier(machines[0]);
                                IComputerInfo info = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(id, GetPowerStatusKind.DontGet, false);
                                if (!scenarioMachines.ContainsKey(info.MachineInfo.Scenario))
                                {
                                    List<string> machineNames = new List<string>();
                                    machineNames.Add(ComputerUtility.GetComputerDisplayName(info));
                                    scenarioMachines.Add(info.MachineInfo.Scenario, machineNames);
                                }
                                else
                                {
                                    scenarioMachines[info.MachineInfo.Scenario].Add(ComputerUtility.GetComputerDisplayName(info));
                                }

                                // The UUID and primary MAC joined by a colon identify the computer
                                // in the detail link; for example, UUID u1 and MAC m1 give u1:m1.
                                String name = info.MachineInfo.UUID + ":" + info.MachineInfo.PrimaryMACAddress.MacValue;

                                // The breadcrumb then runs from the parent to the computer's
                                // detail page and then to this confirmation title.
                                string actPath = DPMUtility.GetActinSelectedUrl(info.MachineInfo.ComputerName, Request["parentID"], name, "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");
                                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"],
                                                                                      ComputerUtility.GetComputerDisplayName(info),
                                                                                      actPath,
                                                                                      actionTitle,
                                                                                      "void(0)"));
                                serializerData.Add("parentPage", "computer");
                                scenarioName = info.MachineInfo.Scenario;

                                serializerData.Add("scenarioName", scenarioName);
                            }//if_else_if_else

                            // Every machine-id branch saves the map here, before the CMP list
                            // table is created, because CMPListTableModel reads it back from
                            // session instead of receiving it.
                            CommonUtility.SaveDetailViewDataToSession(scenarioMachinesKey, scenarioMachines);

                            serializerData.Add("extensionData", Request["extensionData"]);
                            serializerData.Add("parentID", Request["parentID"]);

                            // An empty name stops the request with an argument error before any
                            // scenario lookup, for example when the single computer's Scenario is
                            // empty.
                            if (String.IsNullOrEmpty(scenarioName))
                            {
                                throw InternalOperationException.ArgumentError;
                            }

                            IScenarioInfo scenario = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(scenarioName);

                            SSCObjectTableView baseInfoSSCView = ScenarioUtility.InitBaseInfoTable(scenario);
                            serializerData.Add("snrinformationtable", baseInfoSSCView);

                            List<DiskInfo> disksData = new List<DiskInfo>();
                            GetDiskData(scenario, disksData);

                            serializerData.Add("diskTable", CreateDiskTableView(disksData, scenario));

                            List<ScenarioKiand> scenarioKinds = ScenarioUtility.GetScenarioTypeKind(scenario.ScenarioTagInfo);
                            bool showImgFileFlg = false;
                            if (scenarioKinds.Contains(ScenarioKiand.System_Backup) || scenarioKinds.Contains(ScenarioKiand.Disk_Backup))
                            {
                                showImgFileFlg = true;
                            }

                            serializerData.Add("ImageFileKind", showImgFileFlg);

                            SSCObjectTableView optionSSCView = ScenarioUtility.InitOptionInfoTable(scenario);
                            serializerData.Add("optionTable", optionSSCView);

                            // The session map is looked up by the name the scenario info reports,
                            // so machines are listed only when that name equals a key stored
                            // above; otherwise the list is empty.
                            SSCObjectTableView cmpListSSCView = InitCMPListTable(scenario.ScenarioName, false);
                            serializerData.Add("CMPListTable", cmpListSSCView);
                        }
                    }
                    break;

                case "submit":
                    {
                        List<ComputerIdentifier> comIdList = new List<ComputerIdentifier>();

                        var ids = Request["extensionData"];

                        // With no machine ids, the group's scenarios run through SnrExecForGrp.
                        // groupName is checked only for presence, and the group is resolved from
                        // parentID.
                        if (string.IsNullOrEmpty(ids))
                        {
                            if (string.IsNullOrEmpty(Request["groupName"]))
                            {
                                logger.Error("groupid is null");
                                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                            }

                            // get resourceGroup
                            var groupResId = DPMUtility.GetObjectResourceId(Request["parentID"]);

                            // networkReflect is parsed the same way as in "show".
                            ReflectSign reflectValue = (ReflectSign)CommonUtility.ConvertStringToEnum(typeof(ReflectSign), Request["networkReflect"]);

                            DpmAPIManager.GetAPI(Session.SessionID).Execute.SnrExecForGrp(groupResId, reflectValue);
                        }
                        else
                        {
                            // Each comma-separated id becomes one identifier, and all of them are
                            // passed together in a single StartScenario call.
                            var machines = ids.Split(',');

                            for (int i = 0; i < machines.Length; i++)
                            {
                                ComputerIdentifier id = new ComputerIdentifier(machines[i]);
                                comIdList.Add(id);
                            }
                            DpmAPIManager.GetAPI(Session.SessionID).Execute.StartScenario(comIdList);
                        }
                    }
                    break;

                default:
                    // An unknown action is only logged, and the empty hashtable is still
                    // serialized below.
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            Response.Write(JsonSerializer.Instance.ToJson(serializerData));

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// group select create cmpTable
        /// </summary>
        /// <param name="serializerData">serialize data</param>
        /// <param name="groupId">the selected group</param>
        /// <param name="scenarioName">the selected scenarioname</param>
        /// <param name="reflect">whether need network reflect</param>
        private void createComputerTable(Hashtable serializerData, String groupId, String scenarioName, ReflectSign reflect)
        {
            // The machine table starts from the default display count held by TableParameters and
            // is stored in serializerData under the same id that its paging delegate is registered
            // with.
            logger.DebugFormat("Enter : {0}.createComputerTable", this.GetType().Name);

            // Create the computer table view.
            TableParameters computerListTableParms = new TableParameters("machinenamelisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            SSCTableView computerTableView = this.InitCMPListTableObj(
                                                                "machinenamelisttable",
                                                                 computerListTableParms.MaxRows,
                                                                 computerListTableParms.CurrentPage,
                                                                 computerListTableParms.SortColumn,
                                                                 computerListTableParms.IsAsc,
                                                                 groupId,
                                                                 Request["parentID"],
                                                                 scenarioName,
                                                                 reflect);

            serializerData.Add("machinenamelisttable", computerTableView);

            logger.DebugFormat("Exit : {0}.createComputerTable", this.GetType().Name);
        }

        /// <summary>
        /// Get disk and partiton number
        /// </summary>
        /// <param name="data">disk num and pst num</param>
        /// <returns>backupinfo data</returns>
        private List<String> GetDiskAndPartition(String data)
        {
            // Splits a spec such as "1[2]" at '[' into "1" and "2]" and then drops the last
            // character of the second piece, giving "1" and "2". A spec without '[' comes back as
            // one item, and any pieces after the second are left as they are.
            string[] items = data.Split('[');

            if (items.Length > 1)
            {
                items[1] = items[1].Substring(0, items[1].Length - 1);
            }

            return items.ToList();
        }

        /// <summary>
        /// the data for disktable
        /// </summary>
        /// <param name="sceanrio">Scenario info</param>
        /// <param name="data">backupdata</param>
        private void GetDiskData(IScenarioInfo sceanrio, List<DiskInfo> data)
        {
             // Only disk backup and restore scenarios produce rows; for any other SelectBackup
             // value the list stays empty and the disk table has no rows.
             if (sceanrio.BackupInfo.SelectBackup == ImageFileKind.Disk)
            {
                for (int i = 0; i < sceanrio.BackupInfo.BackupDiskInfo.Count; i++)
                {
                    DiskInfo value = new DiskInfo();

                    List<string> disk = GetDiskAndPartition(sceanrio.BackupInfo.BackupDiskInfo[i]);

                    // A spec with no bracket fills the disk and the partition with the same value;
                    // for example, "3" gives disk 3 and partition 3.
                    if (disk.Count == 1)
                    {
                        value.DiskNum = disk[0];
                        value.PartitionNum = disk[0];
                    }
                    else if (disk.Count > 1)
                    {
                        value.DiskNum = disk[0];
                        value.PartitionNum = disk[1];
                    }

                    // Get "Full sectors" or "Valid sectors".
                    if (disk.Count > 1)
                    {
                        // The sector mode is read from the bracketed part split at '-'. "0[a-f]"
                        // gives disk 0, partition "a-f" and full sectors, and "0[a-v]" gives valid
                        // sectors; a first part other than a leaves Fullsector at its false
                        // default.
                        string[] fullSectorData = disk[1].Split('-');
                        if (fullSectorData[0].Equals("a", StringComparison.OrdinalIgnoreCase))
                        {
                            if (fullSectorData[1].Equals("f", StringComparison.OrdinalIgnoreCase))
                            {
                                value.Fullsector = true;
                            }
                            else if (fullSectorData[1].Equals("v", StringComparison.OrdinalIgnoreCase))
                            {
                                value.Fullsector = false;
                            }
                            else
                            {
                                value.Fullsector = false;
                            }
                        }
                    }

                    data.Add(value);
                }
            }
            else if (sceanrio.BackupInfo.SelectBackup == ImageFileKind.Restore)
            {
                // Source and destination specs are paired by index, so RestoreDiskInfoTo must hold
                // at least as many entries as RestoreDiskInfoFrom; each spec is parsed with the
                // same one-or-two-piece rule as backup rows.
                for (int i = 0; i < sceanrio.BackupInfo.RestoreDiskInfoFrom.Count; i++)
                {
                    DiskInfo newData = new DiskInfo();
                    List<string> disk = new List<string>();
                    disk = GetDiskAndPartition(sceanrio.BackupInfo.RestoreDiskInfoFrom[i]);

                    if (disk.Count == 1)
                    {
                        newData.Srcdisknum = disk[0];
                        newData.SrcPartitionNum = disk[0];
                    }
                    else if (disk.Count > 1)
                    {
                        newData.Srcdisknum = disk[0];
                        newData.SrcPartitionNum = disk[1];
                    }
                    disk = GetDiskAndPartition(sceanrio.BackupInfo.RestoreDiskInfoTo[i]);

                    if (disk.Count == 1)
                    {
                        newData.Desdisknum = disk[0];
                        newData.DesPartitionNum = disk[0];
                    }
                    else if (disk.Count > 1)
                    {
                        newData.Desdisknum = disk[0];
                        newData.DesPartitionNum = disk[1];
                    }

                    data.Add(newData);
                }
            }
        }

        /// <summary>
        /// create table view
        /// </summary>
        /// <param name="diskNum"> disk data</param>
        /// <param name="scenario">Scenario info</param>
        /// <returns>SSCTableView</returns>
        private SSCTableView CreateDiskTableView(List<DiskInfo> diskNum, IScenarioInfo scenario)
        {
            SSCTableView tableView = new SSCTableView();
            bool flag = false;
            int columncount;
            string[] headData;
            string[] cellWidth;

            // Restore gets four columns and flag set to true, so DiskTableModel maps indexes
            // through its restore names; every other kind gets the three backup columns.
            // columncount, headData and the model's name array must agree in length.
            if (scenario.BackupInfo.SelectBackup == ImageFileKind.Restore)
            {
                columncount = 4;
                headData = new string[] { Resources.Messages.Text_SrcDiskNumber, Resources.Messages.Text_SrcPartitionNumber, Resources.Messages.Text_DestDiskNumber, Resources.Messages.Text_DestPartitionNumber };
                cellWidth = new string[] { "10%", "10%", "10%", "10%", "10%" };
                flag = true;
            }
            else//snapshot&diskbackup
            {
                columncount = 3;
                headData = new string[] { Resources.Messages.Text_DiskNumber, Resources.Messages.Text_PartitionNumber, Resources.Messages.Text_Processingmode };
                cellWidth = new string[] { "30%", "30%", "10%", "10%" };                
            }

            DiskTableModel model = new DiskTableModel(columncount, flag);
            model.SetObjects(diskNum.ToArray());
            model.head = DPMUtility.CreateTableHeadRow(headData, cellWidth);
            // The row total passed is the size of the whole list; unlike the machine table, no
            // page or row limit is given.
            tableView = DPMUtility.CreateSSCTableView(model, diskNum.Count);
            return tableView;
        }

        /// <summary>
        /// group select-createCMP table
        /// </summary>
        /// <param name="tableViewId">table view Id</param>
        /// <param name="maxRows">dispaly row</param>
        /// <param name="currentPage">current page</param>
        /// <param name="sortColumn">the column need sort</param>
        /// <param name="isAsc">is asc sort</param>
        /// <param name="groupId">detail Id</param>
        /// <param name="parentID">parent Id</param>
        /// <param name="scenarioName">the current select scenarioname</param>
        /// <param name="reflect">whether need network reflect</param>
        /// <returns>SSCTableView</returns>
        private SSCTableView InitCMPListTableObj(String tableViewId,
                                                       int maxRows,
                                                        int currentPage,
                                                        int sortColumn,
                                                        bool isAsc,
                                                        string groupId,
                                                        string parentID,
                                                        string scenarioName,
                                                        ReflectSign reflect)
        {
            logger.Debug("Enter :ComputerUtility.InitCMPListTableObj");
            SSCPage.TableMultiPageSortDelegate myDelegateMethod = new SSCPage.TableMultiPageSortDelegate(CMPTableDelegateMethod);

            // The order of this array is fixed: CMPTableDelegateMethod reads it back by
            // tableViewId and takes the group id from index 0, the scenario name from index 2 and
            // the reflect sign from index 3.
            object[] parameters = new object[] { groupId, parentID, scenarioName, reflect };

            DPMUtility.SaveTableViewHandler(tableViewId, myDelegateMethod, parameters);
            // The first page is produced right away by the same method that was registered as the
            // delegate, using the Init operation.
            SSCTableView tableViewObj = CMPTableDelegateMethod(SSCPage.TableViewOperation.Init, tableViewId, maxRows, currentPage, sortColumn, isAsc);
            logger.Debug("Exit :ComputerUtility.InitCMPListTableObj");
            return tableViewObj;
        }

        /// <summary>
        /// create computer table for select group
        /// </summary>
        /// <param name="tableViewOperation">table sort</param>
        /// <param name="tableViewId">table view Id</param>
        /// <param name="maxRows">dispaly row</param>
        /// <param name="currentPage">current page</param>
        /// <param name="sortColumn">the column need sort</param>
        /// <param name="isAsc">is asc sort</param>
        /// <returns>SSCTableView</returns>
        private SSCTableView CMPTableDelegateMethod(SSCPage.TableViewOperation tableViewOperation, String tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            // Maps each column index of the table to a sort key of the computer list.
            int[] columnSortKeys = { (int)ComputerListSortKeyKind.Explain, 
                                   (int)ComputerListSortKeyKind.Status, 
                                   (int)ComputerListSortKeyKind.Result, 
                                   (int)ComputerListSortKeyKind.TableNull, 
                                   (int)ComputerListSortKeyKind.TableNull, 
                                   (int)ComputerListSortKeyKind.ProgressRate,
                                   (int)ComputerListSortKeyKind.TableNull };

            DPMUtility.GetCurrentColumnSortKey(columnSortKeys, sortColumn, isAsc);
            // The first row number is derived from the page size and the current page.
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);

            object parameters = DPMUtility.GetTableViewParameters(tableViewId);
            object[] ps = parameters as object[];

            List<string> diskInfo;/// unused

            int count;
            // Returns the machine names of the requested page as rows and sets count to the total,
            // which CreateSSCTableView uses together with maxRows and currentPage.
            var cmpTableData= DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Resource.GetSNROfCMPGrp(ps[0] as string, beginNumber, maxRows, ps[2] as string, (ReflectSign)ps[3], out diskInfo, out count);
            // A new model is created on each call, so its first-row label counter starts again on
            // every page.
            SSCTableModel computerListTableModel = new ComputerListOneTableModel(this);
            computerListTableModel.SetObjects(cmpTableData.ToArray());

            SSCTableView computerTableView = DPMUtility.CreateSSCTableView(computerListTableModel, maxRows, count, currentPage);

            // The built view is stored under tableViewId and also returned.
            CommonUtility.SaveDetailTableView(computerTableView, tableViewId);
            return computerTableView;
        }

        /// <summary>
        /// 初始化CMP buttom的model和serialize data
        /// </summary>
        /// <param name="scenarioName">the seleted scenario</param>
        /// <param name="groupFlg">group flag</param>
        /// <returns>table view</returns>
        private SSCObjectTableView InitCMPListTable(String scenarioName, bool groupFlg)
        {
            // The object set on the model is a group name when groupFlg is true and a scenario
            // name when it is false, and CMPListTableModel reads it by that flag.
            CMPListTableModel tableModel = new CMPListTableModel(this, groupFlg);
            tableModel.SetObject(scenarioName);
            return new SSCObjectTableView { tableModel = tableModel };
        }
    }
}
