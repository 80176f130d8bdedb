/*
 * Serves the scenario settings page as a JSON endpoint. Each request either builds a payload that
 * describes a scenario for the browser or, when a submit field is present, copies posted form
 * fields into a scenario and saves it through the DPM API. Page_Load picks the path. Initialize
 * dispatches on the action field and fills the shared Hashtable, which is written out as JSON at
 * the end of the chosen branch. Execute loads or creates a scenario, and RequestScenarioInfo then
 * applies each tab's fields in a fixed order before AddScenario or UpdateScenarioInfo. Nested
 * table models turn disk, partition and package rows into cells, and helpers convert between
 * stored disk strings such as 0[1,2] and row-id strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;
using System.Linq;
using System.Web.SessionState;
using System.Text.RegularExpressions;
using System.IO;
using System.Web;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Code-behind whose responses are written directly with Response.Write as JSON.
    /// IRequiresSessionState gives the handler session access, which it needs because every API
    /// object is fetched with DpmAPIManager.GetAPI(Session.SessionID).
    /// </summary>
    public class Resource_Scenario_Action_ScenarioSettingAction : SSCPage, IRequiresSessionState
    {
        /// <summary>
        /// DpmLogger
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Scenario being shown or saved. It starts as a freshly constructed ScenarioInfo and is
        /// replaced by the API's instance in editscenario, copyscenario and Execute.
        /// initAllControls and AddCurrentScenarioData read some values from this field rather than
        /// from their parameter, so in addscenario those values come from the constructed instance.
        /// </summary>
        private IScenarioInfo scenarioInfo = new ScenarioInfo();
        /// <summary>
        /// Payload for the JSON response. Hashtable.Add throws ArgumentException when the key
        /// already exists, so a key added anywhere in a branch must not be added again later in the
        /// same request.
        /// </summary>
        private Hashtable dataSerializer = new Hashtable();
        /// <summary>
        /// Filled at the start of Initialize; only its server photo folder path is read, for the
        /// Backuppath key.
        /// </summary>
        private IDetailSetInfo detailSetInfo;

        /// <summary>
        /// pageLoad method
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            DPMUtility.DumpHttpReuest(Request, logger);
            // A request with no submit value is a load or query action handled by Initialize; any
            // non-empty submit value routes to Execute, which saves the scenario.
            if (string.IsNullOrEmpty(Request["submit"]))
            {
                Initialize();
            }
            else
            {
                Execute();
            }
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
           
        }

        /// <summary>
        /// One row of the disk table. Backup rows fill DiskNum, PartitionNum and Fullsector;
        /// restore rows fill the source and destination pairs instead. DiskTableModel and
        /// SetdiskNumTableRowId read one set or the other depending on the restore flag, so the
        /// unused set stays null.
        /// </summary>
        private class DiskInfo
        {
            private string disknum;
            private string partitionnum;
            private string srcdisknum;
            private string srcpartitionnum;
            private string desdisknum;
            private string despartitionnum;
            private bool fullsector;

            public string DiskNum
            {
                get { return disknum; }
                set { disknum = value; }
            }

            public string PartitionNum
            {
                get { return partitionnum; }
                set { partitionnum = value; }
            }
            public string Srcdisknum
            {
                get { return srcdisknum; }
                set { srcdisknum = value; }
            }

            public string SrcPartitionNum
            {
                get { return srcpartitionnum; }
                set { srcpartitionnum = value; }
            }
            public string Desdisknum
            {
                get { return desdisknum; }
                set { desdisknum = value; }
            }

            public string DesPartitionNum
            {
                get { return despartitionnum; }
                set { despartitionnum = value; }
            }

            public bool Fullsector
            {
                get { return fullsector; }
                set { fullsector = value; }
            }
           
        }

        /// <summary>
        /// One row of the partition table. The backup layout uses PartitionNum and Fullsector; the
        /// restore layout uses SrcPartitionNum and DesPartitionNum. CreatePartitionList fills only
        /// the backup fields.
        /// </summary>
        private class PartitionInfo
        {
            private string partitionnum;
            private string srcpartitionnum;
            private string despartitionnum;
            private bool fullsector;

            public string SrcPartitionNum
            {
                get { return srcpartitionnum; }
                set { srcpartitionnum = value; }
            }

            public string DesPartitionNum
            {
                get { return despartitionnum; }
                set { despartitionnum = value; }
            }

            public string PartitionNum
            {
                get { return partitionnum; }
                set { partitionnum = value; }
            }

            public bool Fullsector
            {
                get { return fullsector; }
                set { fullsector = value; }
            }

        }

        /// <summary>
        /// Renders DiskInfo rows. The restore flag given at construction selects the five restore
        /// columns or the four backup columns. The column count passed to the base must equal the
        /// length of the selected list, otherwise ConvertToCell indexes past it;
        /// CreateDiskTableView passes 5 and 4 to match.
        /// </summary>
        private class DiskTableModel : SSCTableModel
        {
            /// <summary>
            /// Backup layout, indexed by column number in ConvertToCell: disk, partition,
            /// processing mode, edit link.
            /// </summary>
            private static string[] tableColList = new string[] {                       
                    COL_DISK,
                    COL_PARTITION,
                    COL_FULLSECTOR,
                    COL_EDIT
                };

            /// <summary>
            /// Restore layout: source disk, source partitions, destination disk, destination
            /// partitions, edit link.
            /// </summary>
            private static string[] retableColList = new string[] {
                    COL_SRCDISK,
                    COL_SRCPARTITION,
                    COL_DESCDISK,
                    COL_DESPARTITION,
                    COL_EDIT
                };

            /// <summary>
            /// These constants serve only as switch keys between the column lists and the cases;
            /// the visible header texts come from resources in CreateDiskTableView.
            /// </summary>
            private const string COL_DISK = "disk";
            private const string COL_PARTITION = "partiton";
            private const string COL_SRCDISK = "srcdisk";
            private const string COL_SRCPARTITION = "srcpartiton";
            private const string COL_DESCDISK = "desdisk";
            private const string COL_DESPARTITION = "despartiton";
            private const string COL_FULLSECTOR = "fullSETCOER";
            private const string COL_EDIT = "Edit";
            /// <summary>
            /// True selects the restore column list, false the backup list.
            /// </summary>
            private bool flag;

            public DiskTableModel(int columnCount,bool restroeFlag)
                : base(columnCount)
            {
                flag = restroeFlag;
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                // The object is cast with as, so a non-DiskInfo object becomes null and the first
                // property read throws; SetObjects must be given DiskInfo rows only.
                DiskInfo diskInfo = obj as DiskInfo;
                if (flag)
                {
                    switch (retableColList[column])
                    {
                        case COL_SRCDISK:
                            cell = SSCTableCell.CreateTextCell(diskInfo.Srcdisknum);
                            break;
                        case COL_SRCPARTITION:
                            cell = SSCTableCell.CreateTextCell(diskInfo.SrcPartitionNum);
                            break;
                        case COL_DESCDISK:
                            cell = SSCTableCell.CreateTextCell(diskInfo.Desdisknum);
                            break;
                        case COL_DESPARTITION:
                            cell = SSCTableCell.CreateTextCell(diskInfo.DesPartitionNum);
                            break;
                        case COL_EDIT:
                            // The edit link calls editRedisk with all four values as quoted
                            // strings, for example editRedisk('0','1,2','1','1,2') for a row that
                            // maps disk 0 partitions 1,2 onto disk 1.
                            string modifyStr = string.Format("javascript:editRedisk('{0}','{1}','{2}','{3}');", diskInfo.Srcdisknum, diskInfo.SrcPartitionNum, diskInfo.Desdisknum, diskInfo.DesPartitionNum);
                            cell = DPMUtility.CreatePropertyCell(modifyStr);
                            break;
                        // An unmatched column name only logs and returns the empty cell created at
                        // the top.
                        default:
                            logger.DebugFormat("Exit : {0}.ConvertToCell", this.GetType().Name);
                            break;
                    }
                }
                else
                {
                    switch (tableColList[column])
                    {
                        case COL_DISK:
                            cell = SSCTableCell.CreateTextCell(diskInfo.DiskNum);
                            break;
                        case COL_PARTITION:
                            cell = SSCTableCell.CreateTextCell(diskInfo.PartitionNum);
                            break;
                        case COL_FULLSECTOR:
                            // Shows the full-sector label when Fullsector is true and the
                            // valid-sector label otherwise.
                            cell = SSCTableCell.CreateTextCell(!diskInfo.Fullsector ? Resources.Messages.Text_ValidSector : Resources.Messages.Text_FullSector);
                            break;
                        case COL_EDIT:
                            // The mode is encoded as one letter, v when Fullsector is false and f
                            // when true, the same letters SetdiskNumTableRowId uses. For example,
                            // disk 0 with partitions a-f gives editdisk('0','a-f','f').
                            string optionflag = "v"; //validsector
                            if (diskInfo.Fullsector)
                            {
                                optionflag = "f";     //fullsector
                            }
                            string modifyStr = string.Format("javascript:editdisk('{0}','{1}','{2}');", diskInfo.DiskNum, diskInfo.PartitionNum, optionflag);
                            cell = DPMUtility.CreatePropertyCell(modifyStr);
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
        /// Renders PartitionInfo rows. Both layouts have three columns, which matches the colNum of
        /// 3 that CreatePartitionTableView passes in either case.
        /// </summary>
        private class PartitionTableModel : SSCTableModel
        {
            private static string[] RstableColList = new string[] {                       
                    COL_SRCPARTITION,
                    COL_DESPARTITION,
                    COL_EDIT
                };

           private static string[] tableColList = new string[] {                       
                    COL_PARTITION,
                    COL_FULLSECTOR,
                    COL_EDIT
                };

            private const string COL_PARTITION = "partiton";
            private const string COL_SRCPARTITION = "srcpartiton";
            private const string COL_DESPARTITION = "despartiton";
            private const string COL_FULLSECTOR = "fullSETCOER";
            private const string COL_EDIT = "Edit";
            /// <summary>
            /// True selects RstableColList, the source and destination layout.
            /// </summary>
            private bool RestroeFalg;

            public PartitionTableModel(int columnCount, bool RestroeFalg)
                : base(columnCount)
            {
                this.RestroeFalg = RestroeFalg;
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                // As in DiskTableModel, a non-PartitionInfo object becomes null here and the
                // property reads below throw.
                PartitionInfo partitionInfo = obj as PartitionInfo;

                if (RestroeFalg)
                {
                    switch (RstableColList[column])
                    {
                        case COL_SRCPARTITION:
                            cell = SSCTableCell.CreateTextCell(partitionInfo.SrcPartitionNum);
                            break;
                        case COL_DESPARTITION:
                            cell = SSCTableCell.CreateTextCell(partitionInfo.DesPartitionNum);
                            break;
                        case COL_EDIT:
                            // The restore edit link passes the source and destination partition
                            // strings, for example editRspartition('1','2').
                            string modifyStr = string.Format("javascript:editRspartition('{0}','{1}');", partitionInfo.SrcPartitionNum, partitionInfo.DesPartitionNum);
                            cell = DPMUtility.CreatePropertyCell(modifyStr);
                            break;
                        default:
                            logger.DebugFormat("Exit : {0}.ConvertToCell", this.GetType().Name);
                            break;
                    }
                }
                else
                {
                    switch (tableColList[column])
                    {
                        case COL_PARTITION:
                            cell = SSCTableCell.CreateTextCell(partitionInfo.PartitionNum);
                            break;
                        case COL_FULLSECTOR:
                            cell = SSCTableCell.CreateTextCell(!partitionInfo.Fullsector ? Resources.Messages.Text_ValidSector : Resources.Messages.Text_FullSector);
                            break;
                        case COL_EDIT:
                            // Unlike the disk table, the mode is passed as Fullsector.ToString(),
                            // that is True or False, not as v or f.
                            string modifyStr = string.Format("javascript:editpartition('{0}','{1}');", partitionInfo.PartitionNum, partitionInfo.Fullsector.ToString());
                            cell = DPMUtility.CreatePropertyCell(modifyStr);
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
        /// Renders package rows in four columns: name, type, an editable parameter text box and the
        /// default parameter. Only columns 0 and 1 go through tableColList, which has just two
        /// entries, so columns 2 and 3 are handled before the switch and return early.
        /// </summary>
        private class SHATableModel : SSCTableModel
        {
            private const string COL_NAME = "Name";
            private const string COL_TYPE = "Type";

            private static string[] tableColList = new string[] { 
                    COL_NAME,
                    COL_TYPE
                };

            public SHATableModel(int columnCount)
                : base(columnCount)
            {

            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                SHATableItem shaItem = obj as SHATableItem;
                // Column 2 is a text box prefilled with the row's parameter; its id is tb_
                // followed by the package name, so a row named Pkg1 gets tb_Pkg1.
                if (column == 2)//parameter column
                {
                    cell = SSCTableCell.CreateTextBoxCell();
                    cell.id = "tb_" + shaItem.Name;
                    cell.text = shaItem.Parameter;
                    cell.width = "97%";
                    return cell;
                }
                else if(column == 3)
                {
                    // Column 3 is read-only text with the default parameter, id tx_ followed by
                    // the package name.
                    cell = SSCTableCell.CreateTextCell(shaItem.DefaultParameter);
                    cell.id = "tx_" + shaItem.Name;
                    return cell;
                }
                switch (tableColList[column])
                {
                    case COL_NAME:
                        cell = SSCTableCell.CreateTextCell(shaItem.Name);
                        break;
                    case COL_TYPE:
                        cell = SSCTableCell.CreateTextCell(GetSHAItemTypeString(shaItem.Type));
                        break;
                    default:
                        logger.DebugFormat("Exit : {0}.ConvertToCell", this.GetType().Name);
                        break;
                }
                return cell;
            }

            /// <summary>
            /// Maps the row type to a display label. Application and FileTrans share one label,
            /// taken from the MessagesA resources when IsDraviriaEdtion is true and from Messages
            /// otherwise. A value outside the four cases leaves the empty string.
            /// </summary>
            private string GetSHAItemTypeString(SHAType type)
            {
                string typeStr = string.Empty;
                switch (type)
                {
                    case SHAType.Service:
                        typeStr = Resources.Messages.Text_PackageType_SP;
                        break;
                    case SHAType.Hotfix:
                        typeStr = Resources.Messages.Text_SPHotfixLinuxPatch;
                        break;
                    case SHAType.Application:
                        typeStr = ProductManager.Instance.ManifestInfo.IsDraviriaEdtion() ? Resources.MessagesA.Text_PackageType_AppFile : Resources.Messages.Text_PackageType_AppFile;
                        break;
                    case SHAType.FileTrans:
                        typeStr = ProductManager.Instance.ManifestInfo.IsDraviriaEdtion() ? Resources.MessagesA.Text_PackageType_AppFile : Resources.Messages.Text_PackageType_AppFile;
                        break;
                }
                return typeStr;
            }
        }

        /// <summary>
        /// Kind of package row. Convert2Shatype yields only Application or FileTrans; Hotfix is
        /// used for update rows and is also SHATableItem's default.
        /// </summary>
        private enum SHAType
        {
            Service,
            Hotfix,
            Application,
            FileTrans
        }

        /// <summary>
        /// Row data for SHATableModel. All strings default to empty and Type to Hotfix, so rows
        /// from GetAddSHATableItems, which set no Parameter, render an empty text box.
        /// </summary>
        private class SHATableItem
        {
            private string name = string.Empty;
            private SHAType type = SHAType.Hotfix;
            private string parameter = string.Empty;
            private string defaultparameter = string.Empty;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public SHAType Type
            {
                get { return type; }
                set { type = value; }
            }

            public string Parameter
            {
                get { return parameter; }
                set { parameter = value; }
            }

            public string DefaultParameter
            {
                get { return defaultparameter; }
                set { defaultparameter = value; }
            }
           
        }

        /// <summary>
        /// Adds the disk table, partition table and both action menus to the payload. With
        /// ReretoreFlag true the disk table uses the restore layout and has no rows. With false it
        /// also has no rows unless the action is GETBKDATA, in which case it gets one row per disk
        /// of the computer named in comid. The partition table is always empty here.
        /// </summary>
        private void GetRestoreBKTalbe(bool ReretoreFlag)
        {
            List<DiskInfo> tabledata = new List<DiskInfo>();

            if (!ReretoreFlag && Request["action"] == "GETBKDATA")
            {
                string computerid = "";
                string computeridmac = "";
                string macname = "";
                //get disk number from computerid
                computerid = Request["comid"];
                // comid is required for GETBKDATA; a missing or empty value aborts with a common
                // error before any API call.
                if (string.IsNullOrEmpty(computerid))
                {
                    logger.Error("computerID is null");
                    throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                }
                // comid must contain an underscore, and the part right after the first underscore
                // must contain a dot. For example, pc_001122334455.lbr splits into pc and
                // 001122334455.lbr, then into 001122334455 and lbr.
                string[] computeridParts = computerid.Split('_');
                if (computeridParts.Length == 1)
                {
                    logger.Error("file name is error");
                    throw new InternalOperationException(DpmWebErrorCode.ERR_FILEERROR_ERROR);
                }
                computeridmac = computeridParts[1];
                string[] macParts = computeridmac.Split('.');
                if (macParts.Length == 1)
                {
                    logger.Error("file name is error");
                    throw new InternalOperationException(DpmWebErrorCode.ERR_FILEERROR_ERROR);
                }
                macname = macParts[0];
                // The part before the dot must be exactly 12 characters; its characters are not
                // checked further.
                if (macname.Length != 12)
                {
                    logger.Error("mac is error");
                    throw new InternalOperationException(DpmWebErrorCode.ERR_FILEERROR_ERROR);
                }

                List<char> chars = macname.ToList();
                StringBuilder mac = new StringBuilder();
                // Puts a hyphen before every even index except 0, so 001122334455 becomes
                // 00-11-22-33-44-55. The leading colon added next gives :00-11-22-33-44-55, the
                // string handed to ComputerIdentifier.
                for (int i = 0; i < chars.Count; i++)
                {
                    if (i%2 == 0 && i != 0)
                    {
                        mac.Append("-");
                    }
                    mac.Append(chars[i].ToString());
                }
                string macdetail = ":" + mac.ToString();

                ComputerIdentifier id = new ComputerIdentifier(macdetail);
                // Looks up the computer without power status to get its numeric id, which
                // GetDiskViewerInfo takes together with the identifier.
                IComputerInfo macComputer = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(id, GetPowerStatusKind.NONE, false);
                int computerid_int = macComputer.MachineInfo.ComputerId;

                IList<IDiskInfo> disklist = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDiskViewerInfo(id, computerid_int);
                foreach (IDiskInfo disk in disklist)
                {
                    // A disk whose DiskStatus is false gets an empty partition list on the
                    // returned object, but it still gets a row.
                    if (!disk.DiskStatus)
                    {
                        disk.PartInfoList = new List<IPartitionInfo>();
                    }
                    DiskInfo diskInfo = new DiskInfo();
                    diskInfo.DiskNum = disk.DiskNumber.ToString();
                    // Every imported disk starts with the partition string a-v, the form
                    // GetDiskData reads as a leading a followed by v, which leaves Fullsector
                    // false.
                    diskInfo.PartitionNum = "a-v";
                    tabledata.Add(diskInfo);
                }
            }

            // These four Add calls mean this method can run only once per request and never after
            // AddCurrentScenarioData, which adds the same keys.
            dataSerializer.Add("DiskTable", CreateDiskTableView(tabledata,ReretoreFlag));
            dataSerializer.Add("DiskTableAction", CreateDiskTableAction());
            dataSerializer.Add("PartitionTable", CreatePartitionTableView(new List<PartitionInfo>(), ReretoreFlag));
            dataSerializer.Add("PartitionTableAction", CreatePartitionTableAction());
        }

        private void Initialize()
        {
            // Handles every non-submit action. Backuppath is added before the switch, so it
            // appears in every JSON response written below. createfolder, unknown actions, and
            // getimagedata with no existing image write no body.
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

            string parentPathId = string.Empty;
            string pathId = Request["id"];
            detailSetInfo = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DetailSet;
            dataSerializer.Add("Backuppath", detailSetInfo.ServerInfo.PHOFolderPath);
            switch (Request["action"])
            {
                case "editscenario":
                    // In this action the id arrives Base64-encoded. The parent id goes through
                    // GetObjectResourceId to form the second argument of GetScenarioInfo.
                    pathId = DPMUtility.GetStringByBase64Code(pathId);
                    dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], pathId, "javascript:return void(0);"));
                    parentPathId = DPMUtility.GetObjectResourceId(Request["parentID"]);
                    scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(pathId, parentPathId);
                    // scenarioInfo has just been replaced, so the field that initAllControls reads
                    // and its parameter are the same object here.
                    initAllControls(scenarioInfo);
                    AddCurrentScenarioData(scenarioInfo);
                    dataSerializer.Add("scenarioGroupName", scenarioInfo.ScenarioGroupName);
                    dataSerializer.Add("hasAssignedComputer", AssignedComputer(scenarioInfo.ScenarioName));
                    // Action4RefreshPage serializes and writes the payload, so it comes last;
                    // anything added after it would not be sent.
                    Action4RefreshPage();
                    break;
                case "copyscenario":
                    // From the scenario group detail view the id is used as given. From elsewhere
                    // it is Base64-decoded, and the node path gets a link back to the source
                    // scenario's detail page. Execute applies the same rule to the id on submit.
                    if ("ScenarioGroupDetail".Equals(Request["from"]))
                    {
                        dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], Resources.Message.DPM.Global.Title_CopyScenario, "javascript:return void(0);"));
                    }
                    else
                    {
                        pathId = DPMUtility.GetStringByBase64Code(pathId);
                        string targetNodeName = Resources.Message.DPM.Global.Title_CopyScenario;
                        string actionletUrl = DPMUtility.GetActinSelectedUrl(Request["id"], Request["parentID"], string.Empty, "Resource/Scenario/ScenarioDetail.aspx", "Resource/Scenario/Action/ScenarioDetailAction.aspx");
                        dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], pathId, actionletUrl, targetNodeName, "javascript:return void(0);"));
                    }

                    scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(pathId);
                    // The copy is renamed with a current timestamp suffix, replacing a suffix the
                    // source name already had; see GetCopyOfScenarioName.
                    scenarioInfo.ScenarioName = GetCopyOfScenarioName(pathId);
                    initAllControls(scenarioInfo);
                    AddCurrentScenarioData(scenarioInfo);
                    // Only the copy action adds the scenario group tree to the payload.
                    SSCTree tree = ScenarioUtility.GetScenarioGroupTree(false);
                    dataSerializer.Add("tree", tree);
                    Action4RefreshPage();
                    break;
                case "addscenario":
                    string targetNodeText = Resources.Message.DPM.Global.Title_AddScenario;
                    // A new scenario starts from the API's default info, while the scenarioInfo
                    // field keeps its constructed instance. initAllControls and
                    // AddCurrentScenarioData therefore take the OS selection, file name selection
                    // and full-sector option from that instance.
                    IScenarioInfo defaultScenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDefaultScenarioInfo();
                    initAllControls(defaultScenarioInfo);
                    // The group name is echoed from the request unchanged.
                    string scenarioGroupName = Request["scenarioGroupName"];
                    dataSerializer.Add("scenarioGroupName", scenarioGroupName);
                    AddCurrentScenarioData(defaultScenarioInfo);
                    dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"], targetNodeText, "javascript:return void(0);"));
                    Action4RefreshPage();
                    break;
                case "createfolder":
                    // Creates the folder named in the folder field through the remote API; no
                    // response body is written.
                    DpmAPIManager.GetAPI(Session.SessionID).Remote.CreateFolder(Request["folder"]);
                    break;
                case "ChangeOS":
                    IScenarioInfo tmp = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDefaultScenarioInfo();
                    // Rebuilds only the specify-file combo for the OS type in osType, with null as
                    // its preselected entry.
                    dataSerializer.Add("specifyFileNameCombBox", ScenarioUtility.CreateSpecifyFileNameCombBox(tmp.OsInfo.FileName, null, Request["osType"]));
                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                    break;
                case "delayLoad":
                    // Returns the subtree below the node in id, for loading the group tree one
                    // level at a time.
                    dataSerializer.Add("subTree", ScenarioUtility.GetSubScenarioGroupTree(Request["id"], false));
                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                    break;
                case "checkimage":
                    bool existsimage = false;
                    bool isFullSector = false;
                    bool isNetFolder = false;
                    // With no image field, all three flags go out as false.
                    if (!string.IsNullOrEmpty(Request["image"]))
                    {
                        try
                        {
                            // SetImageFileName appends .lbr when missing and adds the markers
                            // chosen by the computername, mac and uuid fields, so the path checked
                            // is the stored form, not the raw input.
                            string imagefilepath = SetImageFileName(Request["image"]);
                                // The pattern matches a backslash followed by one or more segments
                                // of a backslash and a name without \ : * < > | ? " /, so
                                // \\server\share\img.lbr counts as a network path. Its existence
                                // is then not checked, and existsimage and isFullSector stay
                                // false. A name carrying a marker such as _|MAC| contains | and
                                // never matches, so it goes to File.Exists.
                                Regex rex = new Regex(@"^(\\(\\[^\\:*<>|?""/]+)+)$");
                                if (rex.IsMatch(imagefilepath))
                                {
                                    isNetFolder = true;
                                }
                                else
                                {
                                    existsimage = File.Exists(imagefilepath);
                                }

                            if (existsimage)
                            {
                                // The full-sector flag is read from the image's own backup header
                                // only when the file exists.
                                IImageInfo imageInfo = DpmAPIManager.GetAPI(Session.SessionID).Package.GetImageDetail(imagefilepath, ImageKind.BKIMAGE, true);
                                isFullSector = imageInfo.BackupImage.FullSector;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure in path handling or in the image lookup is logged, and
                            // the response still goes out with the flags set before it.
                            logger.ErrorFormat("Failed to check whether image exists. Image : {0}, Exception: \n{1}", Request["image"], ex);
                        }
                    }

                    dataSerializer.Add("existsimage", existsimage);
                    dataSerializer.Add("isFullSector", isFullSector);
                    dataSerializer.Add("isNetFolder", isNetFolder);

                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                    break;
                case "getretable":
                    //restore Table View
                    GetRestoreBKTalbe(true);
                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                    break;
                case "getbktable":
                    //backup Table View
                    GetRestoreBKTalbe(false);
                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                    break;
                case "GETBKDATA":
                    {
                        // Fills the backup disk table from the computer identified by comid; see
                        // GetRestoreBKTalbe.
                        GetRestoreBKTalbe(false);                     

                       Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                        break;
                    }
                case "getimagedata":
                    {
                        // existsimage was declared in the checkimage section. Switch sections
                        // share one scope, so the variable is visible here but must be assigned
                        // before use.
                        existsimage = false;

                        if (!string.IsNullOrEmpty(Request["image"]))
                        {
                            try
                            {
                                string imagefilepath = SetImageFileName(Request["image"]);
                                existsimage = File.Exists(imagefilepath);

                                if (existsimage)
                                {
                                    List<DiskInfo> newdata = new List<DiskInfo>();
                                    IImageInfo imageInfo = DpmAPIManager.GetAPI(Session.SessionID).Package.GetImageDetail(imagefilepath, ImageKind.BKIMAGE, true);
                                    IScenarioInfo tmpScena = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDefaultScenarioInfo();
                                    // A default scenario serves as a carrier: it is switched to
                                    // backup mode and given the image's disk strings so
                                    // GetImageDiskNum can turn them into rows.
                                    tmpScena.BackupInfo.SelectBackup = ImageFileKind.BK;
                                    tmpScena.BackupInfo.BackupDiskInfo = imageInfo.BackupImage.BackupDiskInfo;
                                    GetImageDiskNum(tmpScena, newdata);

                                    dataSerializer.Add("exists", existsimage);
                                    // Rows are rendered in the restore layout, with each source
                                    // disk and partition set copied into the destination columns.
                                    dataSerializer.Add("DiskTable", CreateDiskTableView(newdata, true));
                                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }
                    }
                    break;
                default:
                    // An unknown action is only logged; no body is written.
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            logger.DebugFormat("Exit : {0}.Initialize", this.GetType().Name);
        }

        private void GetImageDiskNum(IScenarioInfo sceanrio, List<DiskInfo> data)
        {
            // Turns each disk string of the backup info into a restore-style row whose source and
            // destination are the same. For example, 0[1-v,2-f] splits into disk 0 and 1-v,2-f,
            // and the suffixes are dropped to give partitions 1,2 on both sides. Each entry must
            // contain a bracketed part, since element 1 is read unconditionally.
            for (int i = 0; i < sceanrio.BackupInfo.BackupDiskInfo.Count; i++)
            {
                DiskInfo diskInfo = new DiskInfo();

                List<string> ComputerIDNum = GetDiskAndPartition(sceanrio.BackupInfo.BackupDiskInfo[i]);
                diskInfo.Srcdisknum = ComputerIDNum[0];
                diskInfo.Desdisknum = ComputerIDNum[0];
                string partitionnum = ComputerIDNum[1];
                string[] partitionnumList =partitionnum.Split(',');
                // With a single partition, only the text before its first hyphen is kept: 3-f
                // becomes 3.
                if (partitionnumList.Length == 1)
                {
                    string[] par  =partitionnumList[0].Split('-');
                    diskInfo.SrcPartitionNum = par[0];
                    diskInfo.DesPartitionNum = par[0];
                }
                else
                {
                    // Several partitions are rejoined with commas after dropping each one's hyphen
                    // suffix.
                    StringBuilder parlist = new StringBuilder();
                    for (int j = 0; j < partitionnumList.Length; j++)
                    {
                        string[] par = partitionnumList[j].Split('-');
                        parlist.Append(par[0]);
                        if (j != partitionnumList.Length - 1)
                        {
                            parlist.Append(",");
                        }
                    }
                    diskInfo.SrcPartitionNum = parlist.ToString();
                    diskInfo.DesPartitionNum = parlist.ToString();
                }

                data.Add(diskInfo);
            }
        }

        private void Action4RefreshPage()
        {
            // Adds the resource and configuration menus, filtered by the current license value,
            // and writes the whole payload as JSON. Keys added after this call are not sent, so
            // callers invoke it last.
            SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioSetting", "Resource", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ResourceMenu", resourceMenu);
            SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioSetting", "Configuration", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ConfigurationMenu", configurationMenu);
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
        }

        /// <summary>
        /// init all controls.
        /// </summary>
        private void initAllControls(IScenarioInfo defaultScenarioInfo)
        {
            logger.DebugFormat("Enter : {0}.initAllControls", this.GetType().Name);
            SSCMenu sscMenu = null;
            // Builds eight image combos, imageFileNameCombBox1 through imageFileNameCombBox8
            // (index 1 to 8 inclusive), over the image list. These are the same names SetHWTab
            // reads back on submit. Each combo calls imageFileNameChanged when it changes.
            for (int index = 1; index < 9; index++)
            {
                sscMenu = ScenarioUtility.CreateEmptyCombBox(defaultScenarioInfo.HwInfo.ImageFileName, "imageFileNameCombBox" + index);
                sscMenu.onchange = "javascript:imageFileNameChanged(this)";
                dataSerializer.Add("imageFileNameCombBox" + index, sscMenu);
            }
            // The OS choices come from the parameter, but the preselected OS comes from the
            // scenarioInfo field.
            dataSerializer.Add("osNameCombBox", ScenarioUtility.CreateOSNameCombBox(defaultScenarioInfo.OsInfo.OSKind, scenarioInfo.OsInfo.OSSelect));
            List<string> osTypes = new List<string>();
            if (defaultScenarioInfo != null)
            {               
                // osTypes begins with an empty entry, so its indexes run one ahead of OSKind:
                // OSKind[0] ends up at osTypes[1].
                osTypes.Add(string.Empty);
                for (int i = 0; i < defaultScenarioInfo.OsInfo.OSKind.Count; i++)
                {
                    osTypes.Add(defaultScenarioInfo.OsInfo.OSKind[i].OSKind);
                }
            }
            dataSerializer.Add("osTypes", osTypes);
            // File names come from the parameter; the preselected file name and the OS type used
            // for filtering come from the scenarioInfo field.
            dataSerializer.Add("specifyFileNameCombBox", ScenarioUtility.CreateSpecifyFileNameCombBox(defaultScenarioInfo.OsInfo.FileName, scenarioInfo.OsInfo.FileNameSelect, ScenarioUtility.GetOSTypeByName(scenarioInfo)));
            dataSerializer.Add("shaTableAction", CreateSHATableAction());
            logger.DebugFormat("Exit : {0}.initAllControls", this.GetType().Name);
        }

        private SSCMenu CreateSHATableAction()
        {
            // Add and Delete buttons for the package table, calling addSHA and delSHA in the
            // browser.
            SSCMenu sscMenu = new SSCMenu();
            sscMenu.id = "shaTableActionMenu";
            SSCMenuItem addMenuItem = new SSCMenuItem();
            addMenuItem.id = "addAction";
            addMenuItem.name = Resources.Messages.Button_Add;
            addMenuItem.action = "javascript:addSHA();";
            sscMenu.Add(addMenuItem);
            SSCMenuItem deleteMenuItem = new SSCMenuItem();
            deleteMenuItem.id = "deleteAction";
            deleteMenuItem.name = Resources.Messages.Button_Delete;
            deleteMenuItem.action = "javascript:delSHA();";
            sscMenu.Add(deleteMenuItem);
            return sscMenu;
        }

        private SSCMenu CreateDiskTableAction()
        {
            // Import, Add and Delete buttons for the disk table; Import calls
            // onClickBackupFileBrowse in the browser.
            SSCMenu sscMenu = new SSCMenu();
            sscMenu.id = "diskTableActionMenu";
            SSCMenuItem importMenuItem = new SSCMenuItem();
            importMenuItem.id = "importDiskAction";
            importMenuItem.name = Resources.Messages.DiskButton_Import;
            importMenuItem.action = "javascript:onClickBackupFileBrowse();";
            sscMenu.Add(importMenuItem);
            SSCMenuItem addMenuItem = new SSCMenuItem();
            addMenuItem.id = "addDiskAction";
            addMenuItem.name = Resources.Messages.DiskButton_Add;
            addMenuItem.action = "javascript:addDisk();";
            sscMenu.Add(addMenuItem);
            SSCMenuItem deleteMenuItem = new SSCMenuItem();
            deleteMenuItem.id = "deleteDiskAction";
            deleteMenuItem.name = Resources.Messages.DiskButton_Delete;
            deleteMenuItem.action = "javascript:delDisk();";
            sscMenu.Add(deleteMenuItem);
            return sscMenu;
        }

        private SSCMenu CreatePartitionTableAction()
        {
            // Add and Delete buttons for the partition table.
            SSCMenu sscMenu = new SSCMenu();
            sscMenu.id = "partitionTableActionMenu";
            SSCMenuItem addMenuItem = new SSCMenuItem();
            addMenuItem.id = "addPartitionAction";
            addMenuItem.name = Resources.Messages.PartitionButton_Add;
            addMenuItem.action = "javascript:addPartition();";
            sscMenu.Add(addMenuItem);
            SSCMenuItem deleteMenuItem = new SSCMenuItem();
            deleteMenuItem.id = "deletePartitionAction";
            deleteMenuItem.name = Resources.Messages.PartitionButton_Delete;
            deleteMenuItem.action = "javascript:delPartition();";
            sscMenu.Add(deleteMenuItem);
            return sscMenu;
        }

        private List<string> GetDiskAndPartition(string data)
        {           
            // Splits a stored disk string at [ and drops the last character of the second part.
            // For example, 0[1,2] gives the list 0 and 1,2, while 0 with no bracket gives a
            // one-item list. This reverses the disk[partitions] form that MakeDiskData writes.
            string[] temp = data.Split('[');
            if (temp.Length > 1)
            {
                //delete the end string:"]"
                temp[1] = temp[1].Substring(0,temp[1].Length - 1);
            }
            return temp.ToList();
        }

        private void GetDiskData(IScenarioInfo sceanrio, List<DiskInfo> data)
        {
            // Builds table rows from the stored disk strings. Backup mode reads BackupDiskInfo
            // into the backup fields; restore mode reads RestoreDiskInfoFrom and RestoreDiskInfoTo
            // into the source and destination pairs. Any other mode adds no rows.
            if (sceanrio.BackupInfo.SelectBackup == ImageFileKind.BK)
            {
                for (int i = 0; i < sceanrio.BackupInfo.BackupDiskInfo.Count; i++)
                {
                    DiskInfo diskInfo = new DiskInfo();

                    List<string> ComputerIDNum = GetDiskAndPartition(sceanrio.BackupInfo.BackupDiskInfo[i]);
                    // An entry without brackets fills both the disk and the partition with the
                    // whole entry, so 0 gives disk 0, partition 0.
                    if (ComputerIDNum.Count == 1)
                    {
                        diskInfo.DiskNum = ComputerIDNum[0];
                        diskInfo.PartitionNum = ComputerIDNum[0];
                    }
                    else if (ComputerIDNum.Count > 1)
                    {
                        diskInfo.DiskNum = ComputerIDNum[0];
                        diskInfo.PartitionNum = ComputerIDNum[1];
                    }

                    // The mode is read only from a partition string that starts with a, in any
                    // case: a-f sets Fullsector, while a-v or any other second part clears it.
                    // Strings such as 1-f,2-v leave the default false. A leading a requires a
                    // hyphen after it, because flag[1] is read.
                    string[] flag = diskInfo.PartitionNum.Split('-');
                    if (flag[0].Equals("a", StringComparison.OrdinalIgnoreCase))
                    {
                        if (flag[1].Equals("f", StringComparison.OrdinalIgnoreCase))
                        {
                            diskInfo.Fullsector = true;
                        }
                        else if (flag[1].Equals("v", StringComparison.OrdinalIgnoreCase))
                        {
                            diskInfo.Fullsector = false;
                        }
                        else
                        {
                            diskInfo.Fullsector = false;
                        }
                    }

                    data.Add(diskInfo);
                }
            }
            else if (sceanrio.BackupInfo.SelectBackup == ImageFileKind.RS)
            {
                // The From and To lists are read pairwise by index, so To must have at least as
                // many entries as From. For example, From 0[1] and To 1[2] give the row 0, 1, 1,
                // 2.
                for (int i = 0; i < sceanrio.BackupInfo.RestoreDiskInfoFrom.Count; i++)
                {
                    DiskInfo diskInfo = new DiskInfo();
                   List<string> ComputerIDNum = new List<string>();
                     ComputerIDNum =GetDiskAndPartition(sceanrio.BackupInfo.RestoreDiskInfoFrom[i]);
                    if (ComputerIDNum.Count == 1)
                    {
                        diskInfo.Srcdisknum = ComputerIDNum[0];
                        diskInfo.SrcPartitionNum = ComputerIDNum[0];
                    }
                    else if (ComputerIDNum.Count > 1)
                    {
                        diskInfo.Srcdisknum = ComputerIDNum[0];
                        diskInfo.SrcPartitionNum = ComputerIDNum[1];
                    }

                    ComputerIDNum = GetDiskAndPartition(sceanrio.BackupInfo.RestoreDiskInfoTo[i]);

                    if (ComputerIDNum.Count == 1)
                    {
                        diskInfo.Desdisknum = ComputerIDNum[0];
                        diskInfo.DesPartitionNum = ComputerIDNum[0];
                    }
                    else if (ComputerIDNum.Count > 1)
                    {
                        diskInfo.Desdisknum = ComputerIDNum[0];
                        diskInfo.DesPartitionNum = ComputerIDNum[1];
                    }

                    data.Add(diskInfo);
                }
            }
        }

        /// <summary>
        /// Add current scenario data.
        /// </summary>
        /// <param name="sceanrio">scenario.</param>
        private void AddCurrentScenarioData(IScenarioInfo sceanrio)
        {
            // The table layouts follow the stored mode: restore (RS) uses source and destination
            // columns, and backup and every other mode use the backup columns.
            bool restroteflag = false;
            if (sceanrio.BackupInfo.SelectBackup == ImageFileKind.RS)
            {
                restroteflag = true;
            }
            logger.DebugFormat("Enter : {0}.AddCurrentScenarioData", this.GetType().Name);
            dataSerializer.Add("ScenarioName", sceanrio.ScenarioName);
            dataSerializer.Add("Comment", sceanrio.BackupInfo.Comment);
            dataSerializer.Add("imageFileSelected", sceanrio.HwInfo.ImageFileSelect.ToArray());
            dataSerializer.Add("OSSelect", sceanrio.OsInfo.OSSelect);
            dataSerializer.Add("SetParameterFile", sceanrio.OsInfo.SetParameterFile);
            dataSerializer.Add("HotfixSelect", sceanrio.HotfixInfo.HotfixSelect.ToArray());
            dataSerializer.Add("hotfixUpdateAtOnce", sceanrio.HotfixInfo.UpdateAtOnce);
            dataSerializer.Add("hotfixTargetMaxNum", sceanrio.HotfixInfo.Hotfixoption.TargetMaxNum);
            dataSerializer.Add("hotfixWaitMaxTime", sceanrio.HotfixInfo.Hotfixoption.WaitMaxTime);
            dataSerializer.Add("hotfixFlag", sceanrio.HotfixInfo.Mode);
            dataSerializer.Add("ApplicationSelect", sceanrio.ApInfo.ApplicationSelect.ToArray());
            dataSerializer.Add("appUpdateAtOnce", sceanrio.ApInfo.UpdateAtOnce);
            dataSerializer.Add("appTargetMaxNum", sceanrio.ApInfo.ApplicationOption.TargetMaxNum);
            dataSerializer.Add("appWaitMaxTime", sceanrio.ApInfo.ApplicationOption.WaitMaxTime);
            dataSerializer.Add("appFlag", sceanrio.ApInfo.Mode);
            dataSerializer.Add("shaTable", GetSHATableView(GetSHATableItems(sceanrio.HotfixInfo, sceanrio.ApInfo)));
            dataSerializer.Add("addSHATable", GetSHATableView(GetAddSHATableItems(sceanrio.HotfixInfo, sceanrio.ApInfo)));
            dataSerializer.Add("SelectBackupRestore", sceanrio.BackupInfo.SelectBackupRestore);

            //FullSectorOption
            dataSerializer.Add("fullSector", scenarioInfo.BackupInfo.FullSectorOption);



            string defaultPath;
            // With no stored image name, the server's backup folder is offered instead, with a
            // trailing backslash added so a file name can follow directly: D:\Backup becomes
            // D:\Backup\.
            if (string.IsNullOrEmpty(sceanrio.BackupInfo.ImageFileName))
            {
                defaultPath = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DetailSet.ServerInfo.BKFolderPath;

               if (!string.IsNullOrEmpty(defaultPath) &&
                   !defaultPath.EndsWith(@"\"))
               {
                   defaultPath += @"\";
               }

                  // GetImageFileName adds the ImageFileName key and the marker flags, so it runs
                  // exactly once on either branch.
                  GetImageFileName(defaultPath);
                
            }
            else
            {
                GetImageFileName(sceanrio.BackupInfo.ImageFileName);
            }
            
            
            dataSerializer.Add("SelectBackup", sceanrio.BackupInfo.SelectBackup);
            //save the dis information string;
            List<DiskInfo> data = new List<DiskInfo>();
            // Fills the rows for the disk table according to the stored backup or restore mode.
            GetDiskData(sceanrio, data);
            dataSerializer.Add("DiskNumber", sceanrio.BackupInfo.DiskNumber);
            dataSerializer.Add("DiskTable", CreateDiskTableView(data, restroteflag));
            dataSerializer.Add("DiskTableAction", CreateDiskTableAction());
            // The partition table always starts empty when a scenario is loaded.
            dataSerializer.Add("PartitionTable", CreatePartitionTableView(new List<PartitionInfo>(), restroteflag));
            dataSerializer.Add("PartitionTableAction", CreatePartitionTableAction());
            dataSerializer.Add("Partition", sceanrio.BackupInfo.Partition);
            dataSerializer.Add("PartitionNumber", sceanrio.BackupInfo.PartitionNumber);
            dataSerializer.Add("restoreTargetMaxNumber", sceanrio.BackupInfo.TargetMaxNumber);
            dataSerializer.Add("restoreWaitMaxTime", sceanrio.BackupInfo.WaitMaxTime);
            dataSerializer.Add("restoreFlag", sceanrio.BackupInfo.Mode);
            dataSerializer.Add("storesBackupFileNumber", sceanrio.BackupInfo.StoresBackupFileNumber);
            dataSerializer.Add("verifyLevel", sceanrio.BackupInfo.VerifyLevel);
            dataSerializer.Add("detailcopyimage", sceanrio.BackupInfo.ImageType.ToString());
            dataSerializer.Add("optionReboot", sceanrio.ExecutionInfo.Reboot);
            dataSerializer.Add("optionShutdown", sceanrio.ExecutionInfo.Shutdown);
            dataSerializer.Add("detailUpAppAddress", sceanrio.ExecutionInfo.DetailOption.UpAppAddress);
            dataSerializer.Add("detailBackResIPAddress", sceanrio.ExecutionInfo.DetailOption.BackResIPAddress);
            dataSerializer.Add("detailTTL", sceanrio.ExecutionInfo.DetailOption.TTL);
            dataSerializer.Add("detailBMaxTransRate", sceanrio.ExecutionInfo.DetailOption.MaxTransRate);
            dataSerializer.Add("detailMaxTransRate", sceanrio.ExecutionInfo.DetailOption.MaxTransRateValue);
            dataSerializer.Add("detailCompressionData", sceanrio.ExecutionInfo.DetailOption.CompressionData);
            dataSerializer.Add("detailHidePartition", sceanrio.ExecutionInfo.DetailOption.HidePartition);
            logger.DebugFormat("Exit : {0}.AddCurrentScenarioData", this.GetType().Name);

        }


        /// <summary>
        /// Reverses the markers that SetImageFileName appends. For example,
        /// C:\img\a_|COMPNAME|_|MAC|.lbr adds computerFlag and macFlag as the string true and
        /// leaves ImageFileName as C:\img\a.lbr. A missing marker adds no flag key at all, rather
        /// than false.
        /// </summary>
        private void GetImageFileName(string fileNamePath)
        {
            // split fileName.
            if (fileNamePath.Contains("_|COMPNAME|"))
            {
                dataSerializer.Add("computerFlag", "true");
                fileNamePath = fileNamePath.Replace("_|COMPNAME|", string.Empty);
            }
            if (fileNamePath.Contains("_|MAC|"))
            {
                dataSerializer.Add("macFlag", "true");
                fileNamePath = fileNamePath.Replace("_|MAC|", string.Empty);
            }
            if (fileNamePath.Contains("_|UUID|"))
            {
                dataSerializer.Add("uuidFlag", "true");
                fileNamePath = fileNamePath.Replace("_|UUID|", string.Empty);
            }

            dataSerializer.Add("ImageFileName", fileNamePath);
        }



        /// <summary>
        /// Execute.
        /// </summary>
        private void Execute()
        {
            // Handles submits. The action field must be present, since Equals is called on it. Add
            // and copy both end in AddScenario and edit ends in UpdateScenarioInfo; any other
            // action value does nothing and writes no body.
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);
            string action = Request["action"];
            if (action.Equals("submit_addscenario") || action.Equals("submit_copyscenario"))
            {
                // Add Scenario.
                if (action.Equals("submit_addscenario"))
                {
                    scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDefaultScenarioInfo();
                    // A new scenario starts from the API defaults and takes its group from the id
                    // field.
                    scenarioInfo.ScenarioGroupId = DPMUtility.GetObjectResourceId(Request["id"]);
                }
                else
                {
                    // Same id rule as the copyscenario load: used as given from the group detail
                    // view, Base64-decoded otherwise. An empty result is rejected before any
                    // lookup.
                    string sourceId = "ScenarioGroupDetail".Equals(Request["from"]) ? Request["id"] : DPMUtility.GetStringByBase64Code(Request["id"]);
                    if (string.IsNullOrEmpty(sourceId))
                    {
                        throw InternalOperationException.ArgumentError;
                    }
                    scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(sourceId);
                    // The copy is placed in the group chosen through newParentID, not in the
                    // source scenario's group.
                    scenarioInfo.ScenarioGroupId = DPMUtility.GetObjectResourceId(Request["newParentID"]);
                }

                // Request ScenarioInfo.
                scenarioInfo.ScenarioName = Request["scenarioname"];
                // The name is set before the tabs are read, and none of the tab setters changes
                // it.
                RequestScenarioInfo();

                // Add Api.
                DpmAPIManager.GetAPI(Session.SessionID).Resource.AddScenario(scenarioInfo);

                // Refresh tree when action is "Copy Scenario".
                if (action.Equals("submit_copyscenario") && !"ScenarioGroupDetail".Equals(Request["from"]))
                {
                    // Only a copy started outside the group detail view gets a response body: the
                    // new group's tree node id and the Base64-encoded scenario name. Adds from
                    // other views return nothing.
                    dataSerializer.Add("parentID", DPMUtility.CreateTreeNodeId(DPMUtility.GetManagerTreeNodeId(Request["parentID"]), scenarioInfo.ScenarioGroupId, TreeNodeType.ScenarioGroup));
                    dataSerializer.Add("scenarioID", DPMUtility.ConvertToBase64String(Request["scenarioname"]));
                    Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
                }
            }
            else if (action.Equals("submit_editscenario"))
            {
                // Edit Scenario.
                string id = DPMUtility.GetStringByBase64Code(Request["id"]);
                // Edit requires an id that decodes to a non-empty string; otherwise it stops
                // before any API call.
                if (string.IsNullOrEmpty(id))
                {
                    throw InternalOperationException.ArgumentError;
                }
                scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(id);
                // Only the fields the tab setters touch are overwritten; the rest of the loaded
                // scenario is saved back as it was.
                RequestScenarioInfo();
                DpmAPIManager.GetAPI(Session.SessionID).Resource.UpdateScenarioInfo(scenarioInfo);
            }
            logger.DebugFormat("Exit : {0}.Execute", this.GetType().Name);
        }

        /// <summary>
        /// RequestScenarioInfo
        /// </summary>
        private void RequestScenarioInfo()
        {
            logger.DebugFormat("Enter : {0}.RequestScenarioInfo", this.GetType().Name);
            // Order matters. SetUpdatAndAppTab sets the TTL and rate options and the package
            // selections first; SetBackupRestoreTab then may overwrite the same options for
            // restore and clears OS, update and application selections for restore and check.
            // Reordering would let the update tab's values win.
            SetHWTab();
            SetOSTab();
            SetUpdatAndAppTab();
            SetBackupRestoreTab();
            SetOptionTab();
            logger.DebugFormat("Exit : {0}.RequestScenarioInfo", this.GetType().Name);
        }

        /// <summary>
        /// add image.
        /// </summary>
        private void SetHWTab()
        {
            logger.DebugFormat("Enter : {0}.SetHWTab", this.GetType().Name);
            string[] taskImageNames = new string[] { 
                "imageFileNameCombBox1",
                "imageFileNameCombBox2",
                "imageFileNameCombBox3",
                "imageFileNameCombBox4",
                "imageFileNameCombBox5",
                "imageFileNameCombBox6",
                "imageFileNameCombBox7",
                "imageFileNameCombBox8"
            };

            // Collects the non-empty combo values in box order, skipping blanks, so filling boxes
            // 1 and 3 yields a two-item list. The list replaces the stored one entirely.
            List<string> imageFileSelect = new List<string>();
            for (int i = 0; i < taskImageNames.Length; i++)
            {
                string imageName = Request[taskImageNames[i]];
                if (!string.IsNullOrEmpty(imageName))
                {
                    imageFileSelect.Add(imageName);
                }
            }
            scenarioInfo.HwInfo.ImageFileSelect = imageFileSelect;
            logger.DebugFormat("Exit : {0}.SetHWTab", this.GetType().Name);
        }

        /// <summary>
        /// add OS.
        /// </summary>
        private void SetOSTab()
        {
            logger.DebugFormat("Enter : {0}.SetOSTab", this.GetType().Name);
            // An absent OS combo keeps the stored selection; a present but empty one clears it.
            if (Request["osNameCombBox"] != null)
            {
                scenarioInfo.OsInfo.OSSelect = Request["osNameCombBox"];
            }
            // With 0 the stored file name selection stays as it was, with only the flag turned
            // off; with 1 it is replaced by the combo value.
            switch (Request["parameterfile"])
            {
                case "0"://No
                    scenarioInfo.OsInfo.SetParameterFile = false;
                    break;
                case "1"://yes
                    scenarioInfo.OsInfo.SetParameterFile = true;
                    scenarioInfo.OsInfo.FileNameSelect = Request["specifyFileNameCombBox"];
                    break;
                default:
                    // Any other value drops the first two characters of the stored file name
                    // selection, so a value of length 2 becomes empty and a value of length 1
                    // makes Substring throw.
                    if (!string.IsNullOrEmpty(scenarioInfo.OsInfo.FileNameSelect))
                    {
                        scenarioInfo.OsInfo.FileNameSelect = scenarioInfo.OsInfo.FileNameSelect.Substring(2);
                    }
                    logger.WarnFormat("{0}. SetOSTab", this.GetType().Name);
                    break;
            }
            logger.DebugFormat("Exit : {0}.SetOSTab", this.GetType().Name);
        }

        /// <summary>
        /// add updatePackage and application package.
        /// </summary>
        private void SetUpdatAndAppTab()
        {
            logger.DebugFormat("Enter : {0}.SetUpdatAndAppTab", this.GetType().Name);
            // ostype must be present, since ToLower is called on it. For linux, all update and
            // application selections and their parameters are cleared and the method returns, so
            // timing, mode and transfer options keep their stored values.
            if (Request["ostype"].ToLower().Equals("linux"))
            {
                scenarioInfo.HotfixInfo.HotfixSelect.Clear();
                scenarioInfo.HotfixInfo.HotfixSelectPara.Clear();
                scenarioInfo.ApInfo.ApplicationSelect.Clear();
                scenarioInfo.ApInfo.ApplicationSelectPara.Clear();
                return;
            }

            HotfixOption updatePackageOption = new HotfixOption();

            List<string> UpdatePackageSelect = new List<string>();
            List<string> UpdatePackageParaList = new List<string>();;
            // Without a parameter field, each selected update gets an empty parameter, keeping the
            // two lists the same length.
            if (!string.IsNullOrEmpty(Request["hotfixSelected"]))
            {
                UpdatePackageSelect = new List<string>(CommonUtility.StringSplit(Request["hotfixSelected"]));
                for (int i = 0; i < UpdatePackageSelect.Count; i++)
                {
                    UpdatePackageParaList.Add(string.Empty);
                }
            }
            if (!string.IsNullOrEmpty(Request["hotfixSelectedPara"]))
            {
                UpdatePackageParaList = new List<string>();
                // A posted parameter list replaces the empty defaults. Each + is first turned into
                // %2b because UrlDecode reads + as a space; this way a+b survives as a+b instead
                // of a b.
                string[] UpdatePackageParaListA = CommonUtility.StringSplit(Request["hotfixSelectedPara"].Replace("+", "%2b"));
                foreach (string str in UpdatePackageParaListA)
                {
                    string str1 = HttpUtility.UrlDecode(str);
                    // A parameter that fails the length check aborts with an OperationException
                    // before anything is saved, since AddScenario and UpdateScenarioInfo run after
                    // this method.
                    if (!CommonUtility.CheckParaLength(str1))
                    {
                        throw new OperationException(DpmWebErrorCode.ERR_PARAMETMER_ERROR, Caltetix.Dpm.Model.ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_PARAMETMER_ERROR));
                    }
                    UpdatePackageParaList.Add(str1);
                }
            }

            scenarioInfo.HotfixInfo.HotfixSelect = UpdatePackageSelect;
            scenarioInfo.HotfixInfo.HotfixSelectPara = UpdatePackageParaList;

            // 0 runs updates at once and 1 defers them; any other value keeps the stored setting.
            switch (Request["specifyupdateexetiming"])
            {
                case "0": //execute update package at once.
                    scenarioInfo.HotfixInfo.UpdateAtOnce = true;
                    break;
                case "1": //Not execute update package at once.
                    scenarioInfo.HotfixInfo.UpdateAtOnce = false;
                    break;
                default:
                    logger.WarnFormat("{0}.SetUpdatAndAppTab", this.GetType().Name);
                    break;
            }

            // The mode is rebuilt from scratch on each submit as a set of flag bits: checking
            // reboot and leaving the transfer checkbox unset gives REBOOT combined with UNICAST.
            scenarioInfo.HotfixInfo.Mode = 0;

            if (Request["restartafterapplaycheckbox"] == "1")
            {
                // Restart after Applying Updates.
                scenarioInfo.HotfixInfo.Mode |= Convert.ToInt32(ScenarioMode.REBOOT);
            }

            // When the transfer checkbox is anything but 1, only the UNICAST bit is set and the
            // target, wait, address, TTL and rate fields are not read, so their stored values
            // remain.
            if (Request["transuseunicastcheckbox"] != "1")
            {
                scenarioInfo.HotfixInfo.Mode |= Convert.ToInt32(ScenarioMode.UNICAST);
            }
            else
            {
                // Empty target or wait values keep the new option object's initial values;
                // non-numeric text makes Convert.ToInt32 throw FormatException.
                string maxNumber = Request["maxtargets"];
                string maxWaitTime = Request["maxwaittime"];
                if (!string.IsNullOrEmpty(maxNumber))
                {
                    updatePackageOption.TargetMaxNum = Convert.ToInt32(maxNumber);
                }
                if (!string.IsNullOrEmpty(maxWaitTime))
                {
                    updatePackageOption.WaitMaxTime = Convert.ToInt32(maxWaitTime);
                }
                // The same option value is given to both updates and applications, so the two
                // always share one target count and wait time.
                scenarioInfo.HotfixInfo.Hotfixoption = updatePackageOption;
                scenarioInfo.ApInfo.ApplicationOption = updatePackageOption;
                scenarioInfo.ExecutionInfo.DetailOption.UpAppAddress = Request["upappipaddress_restoreipaddress"];
                // Convert.ToInt32 returns 0 for a missing multicastttl field but throws for an
                // empty or non-numeric one.
                scenarioInfo.ExecutionInfo.DetailOption.TTL = Convert.ToInt32(Request["multicastttl"]);
                // The rate value is read only when its checkbox is 1; otherwise only the flag is
                // cleared and the stored value stays.
                if (Request["maxtransratecheckbox"] == "1")
                {
                    scenarioInfo.ExecutionInfo.DetailOption.MaxTransRate = true;
                    string maxtransrate = Request["maxtransrate"];
                    scenarioInfo.ExecutionInfo.DetailOption.MaxTransRateValue = Convert.ToInt32(maxtransrate);
                }
                else
                {
                    scenarioInfo.ExecutionInfo.DetailOption.MaxTransRate = false;
                }
            }

            {
                // Applications follow the same rules as updates: one empty parameter per selected
                // item unless a parameter list is posted, with + protected before decoding and
                // each value length-checked.
                List<string> ApplicationSelectA = new List<string>();
                List<string> ApplicationSelectParaList = new List<string>();
                if (!string.IsNullOrEmpty(Request["appSelected"]))
                {
                    ApplicationSelectA = new List<string>(CommonUtility.StringSplit(Request["appSelected"]));
                    for (int i = 0; i < ApplicationSelectA.Count; i++)
                    {
                        ApplicationSelectParaList.Add(string.Empty);
                    }
                }
                if (!string.IsNullOrEmpty(Request["appSelectedPara"]))
                {
                    ApplicationSelectParaList = new List<string>();
                    string[] ApplicationSelectParaListA = CommonUtility.StringSplit(Request["appSelectedPara"].Replace("+", "%2b"));
                    foreach (string str in ApplicationSelectParaListA)
                    {
                        string str1 = HttpUtility.UrlDecode(str);
                        if (!CommonUtility.CheckParaLength(str1))
                        {
                            throw new OperationException(DpmWebErrorCode.ERR_PARAMETMER_ERROR, Caltetix.Dpm.Model.ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_PARAMETMER_ERROR));
                        }
                        ApplicationSelectParaList.Add(str1);
                    }
                }

                scenarioInfo.ApInfo.ApplicationSelect = ApplicationSelectA;
                scenarioInfo.ApInfo.ApplicationSelectPara = ApplicationSelectParaList;

                // Applications have no timing or mode controls of their own; they copy the update
                // settings.
                scenarioInfo.ApInfo.UpdateAtOnce = scenarioInfo.HotfixInfo.UpdateAtOnce;
                scenarioInfo.ApInfo.Mode = scenarioInfo.HotfixInfo.Mode;
                logger.DebugFormat("Exit : {0}.SetUpdatAndAppTab", this.GetType().Name);
            }
        }

        /// <summary>
        /// Rebuilds the stored disk strings from a posted list whose items match the row ids from
        /// SetdiskNumTableRowId. For backup, an item split by StringSplit on &amp; such as
        /// 0&amp;1-f#2-v&amp;v keeps its first two parts and becomes 0[1-f,2-v], since # turns into
        /// a comma; the third part is not stored. Each item needs at least two parts.
        /// </summary>
        private void MakeDiskData(string disknum, bool backupflag)
        {
            logger.DebugFormat("Enter : {0}.MakeDiskData", this.GetType().Name);

            if (backupflag)
            {
                // The existing list is cleared first, so the posted list replaces it entirely
                // rather than adding to it.
                scenarioInfo.BackupInfo.BackupDiskInfo.Clear();
                string[] ComputerIdNumArray = CommonUtility.StringSplit(disknum);
                //build a computerid string 
                for (int i = 0; i < ComputerIdNumArray.Length; i++)
                {
                    StringBuilder savestring = new StringBuilder();
                    string[] ComputerIDNum = CommonUtility.StringSplit(ComputerIdNumArray[i], '&');
                    savestring.Append(ComputerIDNum[0]);
                    savestring.Append("[");
                    savestring.Append(ComputerIDNum[1].Replace('#', ','));
                    savestring.Append("]");
                    scenarioInfo.BackupInfo.BackupDiskInfo.Add(savestring.ToString());
                }

            }
            else
            {
                scenarioInfo.BackupInfo.RestoreDiskInfoFrom.Clear();
                scenarioInfo.BackupInfo.RestoreDiskInfoTo.Clear();
                // For restore, each item such as 0-1#2-1-3 is split on - into four parts, giving
                // From 0[1,2] and To 1[3]. Partition values therefore cannot carry their own
                // hyphens in this form.
                string[] ComputerIdNumArray = CommonUtility.StringSplit(disknum);
                for (int i = 0; i < ComputerIdNumArray.Length; i++)
                {
                    StringBuilder saveString = new StringBuilder();
                    StringBuilder saveString1 = new StringBuilder();

                    string[] ComputerIDNum = CommonUtility.StringSplit(ComputerIdNumArray[i], '-');
                    saveString.Append(ComputerIDNum[0]);
                    saveString.Append("[");
                    saveString.Append(ComputerIDNum[1].Replace('#', ','));
                    saveString.Append("]");

                    saveString1.Append(ComputerIDNum[2]);
                    saveString1.Append("[");
                    saveString1.Append(ComputerIDNum[3].Replace('#', ','));
                    saveString1.Append("]");

                    scenarioInfo.BackupInfo.RestoreDiskInfoFrom.Add(saveString.ToString());
                    scenarioInfo.BackupInfo.RestoreDiskInfoTo.Add(saveString1.ToString());
                }
            }
            logger.DebugFormat("Exit : {0}.MakeDiskData", this.GetType().Name);
        }

        /// <summary>
        /// add backup and restore.
        /// </summary>
        private void SetBackupRestoreTab()
        {
            logger.DebugFormat("Enter : {0}.SetBackupRestoreTab", this.GetType().Name);

            // Nothing in the backup settings is touched unless SetSelectBackupRestoreAllowed is 1;
            // otherwise only SelectBackupRestore is cleared.
            if (Request["SetSelectBackupRestoreAllowed"] == "1")
            {
                switch (Request["selectbackuprestore"])
                {
                    case "0": // backup
                        scenarioInfo.BackupInfo.SelectBackup = ImageFileKind.BK;
                        // The backup image name gets the .lbr extension and the markers chosen by
                        // the computername, mac and uuid fields.
                        scenarioInfo.BackupInfo.ImageFileName = SetImageFileName(Request["backupimagefile"]);

                        // The disk list is replaced only when diskNum is posted; an empty field
                        // keeps the stored disks.
                        if (!string.IsNullOrEmpty(Request["diskNum"]))
                        {
                            MakeDiskData(Request["diskNum"], true);
                        }
                        // Only 0, 1 and 2 change the image type; any other value keeps the stored
                        // one.
                        if (Request["selectcopyimage"] == "0")
                        {
                            scenarioInfo.BackupInfo.ImageType = 0;
                        }
                        if (Request["selectcopyimage"] == "1")
                        {
                            scenarioInfo.BackupInfo.ImageType = 1;
                        }
                        if (Request["selectcopyimage"] == "2")
                        {
                            scenarioInfo.BackupInfo.ImageType = 2;
                        }

                        // Convert.ToInt32 gives 0 for a missing generations field and throws for
                        // empty or non-numeric text.
                        scenarioInfo.BackupInfo.StoresBackupFileNumber = Convert.ToInt32(Request["numberofbackupgenerations"]);
                        if (Request["createverifydatacheckbox"] == "1")
                        {
                            scenarioInfo.BackupInfo.VerifyLevel = VerifyKind.ON;               
                        }
                        else
                        {
                            scenarioInfo.BackupInfo.VerifyLevel = VerifyKind.OFF;
                        }

                        scenarioInfo.BackupInfo.Comment = Request["comment"];

                        break;
                    case "1": // restore
                        scenarioInfo.BackupInfo.SelectBackup = ImageFileKind.RS;
                        scenarioInfo.BackupInfo.ImageFileName = SetImageFileName(Request["restoreimagefile"]);
                        // The restore mode is rebuilt from scratch and gets only the UNICAST bit
                        // here; unlike the update tab, this test compares against 0.
                        scenarioInfo.BackupInfo.Mode = 0;
                        if (!string.IsNullOrEmpty(Request["diskNum"]))
                        {
                            MakeDiskData(Request["diskNum"], false);

                        }
                        // Exactly 0 selects unicast and skips the other fields; any other value,
                        // including a missing field, reads the target, wait, address, TTL and rate
                        // fields.
                        if (Request["transuseunicastcheckbox_restore"] == "0")
                        {
                            scenarioInfo.BackupInfo.Mode |= Convert.ToInt32(ScenarioMode.UNICAST);
                        }
                        else
                        {
                            string maxTargets = Request["maxtargets_restore"];
                            string maxTargetsTime = Request["maxwaittime_restore"];
                            // Empty target or wait fields store 0 explicitly rather than keeping
                            // the old value.
                            if (string.IsNullOrEmpty(maxTargets))
                            {
                                scenarioInfo.BackupInfo.TargetMaxNumber = 0;
                            }
                            else
                            {
                                scenarioInfo.BackupInfo.TargetMaxNumber = Convert.ToInt32(maxTargets);
                            }

                            if (string.IsNullOrEmpty(maxTargetsTime))
                            {
                                scenarioInfo.BackupInfo.WaitMaxTime = 0;
                            }
                            else
                            {
                                scenarioInfo.BackupInfo.WaitMaxTime = Convert.ToInt32(maxTargetsTime);
                            }

                            scenarioInfo.ExecutionInfo.DetailOption.BackResIPAddress = Request["restoreipaddress_upappipaddress"];
                            // These writes overwrite the address-independent TTL and rate that
                            // SetUpdatAndAppTab set earlier in the same submit, because
                            // RequestScenarioInfo calls this tab later.
                            scenarioInfo.ExecutionInfo.DetailOption.TTL = Convert.ToInt32(Request["multicastttl_restore"]);

                            if (Request["maxtransrate_restorecheckbox"] == "1")
                            {
                                scenarioInfo.ExecutionInfo.DetailOption.MaxTransRate = true;
                                string maxtransrate = Request["maxtransrate_restore"];
                                scenarioInfo.ExecutionInfo.DetailOption.MaxTransRateValue = Convert.ToInt32(maxtransrate);
                            }
                            else
                            {
                                scenarioInfo.ExecutionInfo.DetailOption.MaxTransRate = false;
                            }
                        }

                        // Restore scenarios keep no OS, update or application selections; the
                        // image selections of the first tab are left as set.
                        scenarioInfo.OsInfo.OSSelect = string.Empty;
                        scenarioInfo.OsInfo.SetParameterFile = false;
                        scenarioInfo.HotfixInfo.HotfixSelect.Clear();
                        scenarioInfo.ApInfo.ApplicationSelect.Clear();

                        break;
                    case "2":
                        // Check mode clears every selection, including the images collected by
                        // SetHWTab.
                        scenarioInfo.BackupInfo.SelectBackup = ImageFileKind.CHK;
                        scenarioInfo.HwInfo.ImageFileSelect.Clear();
                        scenarioInfo.OsInfo.OSSelect = string.Empty;
                        scenarioInfo.OsInfo.SetParameterFile = false;
                        scenarioInfo.HotfixInfo.HotfixSelect.Clear();
                        scenarioInfo.ApInfo.ApplicationSelect.Clear();
                        break;
                    default:
                        logger.WarnFormat("{0}.SetBackupRestoreTab", this.GetType().Name);
                        break;
                }

                // The flag is set even when selectbackuprestore holds an unknown value, in which
                // case only the warning is logged and the kind stays as stored.
                scenarioInfo.BackupInfo.SelectBackupRestore = true;
            }
            else
            {
                scenarioInfo.BackupInfo.SelectBackupRestore = false;
            }

            logger.DebugFormat("Exit : {0}.SetBackupRestoreTab", this.GetType().Name);
        }

        /// <summary>
        /// SetImageFileName.
        /// </summary>
        /// <param name="fileName">file name.</param>
        /// <returns>file name.</returns>
        private string SetImageFileName(string fileName)
        {
            // Builds the stored image name from user input: it normalizes a rooted path, splits
            // off a .lbr extension, appends the markers chosen by the computername, mac and uuid
            // fields, and puts the extension back.
            FileInfo fileInfo;
            try
            {
                // A path of the management server (C:\...) is not rooted on Linux, where FullName
                // would put the web server's working folder in front of it.
                if (Path.IsPathRooted(fileName))
                {
                    fileInfo = new FileInfo(fileName);
                    // FullName resolves relative segments, so C:\a\..\b\img.lbr becomes
                    // C:\b\img.lbr.
                    fileName = fileInfo.FullName;
                }
            }
            catch (Exception ex)
            {
                // A path FileInfo rejects is logged and used exactly as entered.
                logger.WarnFormat("{0}.Execute : failed to get imageFileName({1}).\n{2}", this.GetType().Name, fileName, ex);
            }

            string lbrExtension = ".lbr";
            string strCommon = fileName;
            // The extension is matched without regard to case and its original spelling is kept,
            // so x.LBR keeps .LBR; a name without it gets .lbr appended, so C:\b\img becomes
            // C:\b\img.lbr.
            if (fileName.EndsWith(lbrExtension, StringComparison.OrdinalIgnoreCase))
            {
                int newLength = fileName.Length - lbrExtension.Length;
                strCommon = fileName.Substring(0, newLength);
                lbrExtension = fileName.Substring(newLength);
            }

            // Markers are always appended in the order COMPNAME, MAC, UUID, so with all three set
            // img.lbr becomes img_|COMPNAME|_|MAC|_|UUID|.lbr. GetImageFileName strips them back
            // out.
            if (Request["computername"] == "1")
            {
                // Computer Name.
                 strCommon += "_|COMPNAME|";
            }
            if (Request["mac"] == "1")
            {
                // mac.
                 strCommon += "_|MAC|";
            }
            if (Request["uuid"] == "1")
            {
                // uuid.    
                strCommon += "_|UUID|";
            }
            strCommon += lbrExtension;

            return strCommon;
        }

        /// <summary>
        /// add option.
        /// </summary>
        private void SetOptionTab()
        {
            logger.DebugFormat("Enter : {0}.SetOptionTab", this.GetType().Name);
            // Both checkboxes map 1 to true and any other or missing value to false, so an absent
            // field clears the stored setting.
            if (Request["forecerebootbeforeexecheckbox"] == "1")
            {
                // Compulsively Reboot Before Executing This Scenario.
                scenarioInfo.ExecutionInfo.Reboot = true;
            }
            else
            {
                scenarioInfo.ExecutionInfo.Reboot = false;
            }

            if (Request["turnoffafterexecheckbox"] == "1")
            {
                // Turn Off after Executing This Scenario.
                scenarioInfo.ExecutionInfo.Shutdown = true;
            }
            else
            {
                scenarioInfo.ExecutionInfo.Shutdown = false;
            }
            
            // Any value other than 0 or 1 keeps the stored compression setting.
            switch (Request["selectcompressdata"])
            {
                case "0"://All
                    scenarioInfo.ExecutionInfo.DetailOption.CompressionData = true;
                    break;
                case "1":// Only the Valid Sectors
                    scenarioInfo.ExecutionInfo.DetailOption.CompressionData = false;
                    break;
                default:
                    logger.WarnFormat("{0}.SetOptionTab", this.GetType().Name);
                    break;
            }

            // Like the reboot and shutdown boxes, anything but 1 clears the stored flag.
            if (Request["hidepartitioncheckbox"] == "1")
            {
                scenarioInfo.ExecutionInfo.DetailOption.HidePartition = true;
            }
            else
            {
                scenarioInfo.ExecutionInfo.DetailOption.HidePartition = false;
            }

            logger.DebugFormat("Exit : {0}.SetOptionTab", this.GetType().Name);
        }

        /// <summary>
        /// AssignedComputer.
        /// </summary>
        /// <param name="scenarioName">scenario name.</param>
        /// <returns>Assigned Computer or not</returns>
        private bool AssignedComputer(string scenarioName)
        {
            logger.DebugFormat("Enter : {0}.AssignedComputer", this.GetType().Name);
            // Returns true when at least one computer is returned for the scenario name, false for
            // an empty list.
            IList<IComputerInfo> allComputerList = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputerInfoFromScenario(scenarioName);
            bool result = false;
            if (allComputerList.Count > 0)
            {
                result = true;
            }
            logger.DebugFormat("Exit : {0}.AssignedComputer", this.GetType().Name);
            return result;
        }

        /// <summary>
        /// Get copy name of scenario.
        /// </summary>
        /// <param name="name">name.</param>
        /// <returns>copy name.</returns>
        private string GetCopyOfScenarioName(string name)
        {         
            logger.DebugFormat("Enter : {0}.GetCopyOfScenarioName", this.GetType().Name);
            string scenarioName = string.Empty;

            // Looks for a timestamp suffix after the last underscore in the form this method
            // itself appends, yyyy-MM-dd HH-mm-ss. The 11 characters after the underscore hold the
            // date and a space, and from the twelfth on the time has its hyphens turned into
            // colons so DateTime.Parse can read it.
            int nameLength = name.LastIndexOf('_');
            if (nameLength != -1 && nameLength != name.Length)
            {
                try
                {
                    string afterAmendFileName = name.Substring(nameLength + 12).Replace("-", ":");
                    DateTime.Parse(name.Substring(nameLength + 1, 11) + afterAmendFileName);
                    // When the suffix parses, only the part before the underscore is kept,
                    // untruncated, so copying a copy replaces its timestamp instead of stacking
                    // another one.
                    scenarioName = name.Substring(0, nameLength);
                }
                catch
                {
                    // When parsing fails, including a suffix too short for Substring, the whole
                    // name is kept, cut to 38 characters. For example, Base_Copy stays Base_Copy.
                    if (name.Length > 38)
                    {
                        scenarioName = name.Substring(0, 38);
                    }
                    else
                    {
                        scenarioName = name;
                    }
                }
            }
            else if (name.Length > 38)
            {
                scenarioName = name.Substring(0, 38);
            }
            else
            {
                scenarioName = name;
            }
            // Appends the current time in the same 19-character form the parse above expects, so a
            // name is at most 38 plus 20 characters unless a longer base was kept with a
            // recognized suffix.
            scenarioName = scenarioName + "_" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
            logger.DebugFormat("Exit : {0}.GetCopyOfScenarioName", this.GetType().Name);
            return scenarioName;
        }

        /// <summary>
        /// Check DiskNumber.
        /// </summary>
        /// <param name="disknum">disk num.</param>
        /// <returns>if disknum = " 0 , 1, 2, 3 ", then return true, otherwise return false.</returns>
        private bool CheckDiskNumber(string disknum)
        {
            // Returns true only for a value containing neither a comma nor a hyphen: 0 gives true,
            // while 0,1 and 0-1 give false.
            List<string> disknumList = disknum.Split(',').ToList();
            if (disknumList.Count == 1)
            {
                List<string> tmpList = disknumList[0].Split('-').ToList();
                if (tmpList.Count > 1)
                {
                    return false;
                }
            }
            else if (disknumList.Count > 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// get sha table view.
        /// </summary>
        /// <param name="shaTableItems">sha table items.</param>
        /// <returns>table view.</returns>
        private SSCTableView GetSHATableView(List<SHATableItem> shaTableItems)
        {
            SSCTableView result = new SSCTableView();

            // Four columns, matching SHATableModel's name, type, parameter box and default
            // parameter.
            SHATableModel tableModel = new SHATableModel(4);
            // Row ids come from SetSHATableRowId in the same order as the items.
            tableModel.SetObjects(shaTableItems.ToArray(), SetSHATableRowId(shaTableItems));
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(
                new string[] { 
                    Resources.Messages.Text_Name, 
                    Resources.Messages.Text_Type, 
                    Resources.Messages.Text_Parameter,
                    Resources.Messages.Text_DefaultParameter
                },
                new string[] { "5%", "30%", "20%", "100%","20%" });
            result = DPMUtility.CreateSSCTableView(tableModel, shaTableItems.Count);

            return result;
        }

        /// <summary>
        /// Get sha table items.
        /// </summary>
        /// <param name="hotfixInfo">hotfix info.</param>
        /// <param name="apInfo">ap info.</param>
        /// <returns>sha table items.</returns>
        private List<SHATableItem> GetSHATableItems(IHotfixInfo hotfixInfo, IAPInfo apInfo)
        {
            List<SHATableItem> result = new List<SHATableItem>();

            if (hotfixInfo != null &&
                hotfixInfo.HotfixSelect != null &&
                hotfixInfo.HotfixSelect.Count > 0)
            {
                for (int i = 0; i < hotfixInfo.HotfixSelect.Count; i++)
                {
                    // A name failing CheckScenarioName with the System_ prefix gets empty
                    // parameters. Otherwise the parameter comes from HotfixSelectPara at the same
                    // index, and the default from HotfixDefaultPara at the position of the name in
                    // Hotfix, which requires the name to be listed there.
                    if (!CommonUtility.CheckScenarioName("System_" + hotfixInfo.HotfixSelect[i]))
                    {
                        result.Add(new SHATableItem { Name = hotfixInfo.HotfixSelect[i], Type = SHAType.Hotfix, Parameter = string.Empty, DefaultParameter = string.Empty });
                    }
                    else
                    {
                        result.Add(new SHATableItem { Name = hotfixInfo.HotfixSelect[i], Type = SHAType.Hotfix, Parameter = hotfixInfo.HotfixSelectPara[i], DefaultParameter = hotfixInfo.HotfixDefaultPara[hotfixInfo.Hotfix.IndexOf(hotfixInfo.HotfixSelect[i])] });
                    }
                }
            }

            if (apInfo != null &&
                apInfo.ApplicationSelect != null &&
                apInfo.ApplicationSelect.Count > 0)
            {
                for (int i = 0; i < apInfo.ApplicationSelect.Count; i++)
                {
                    // The row type comes from the package kind stored at the same index in
                    // ApplicationTypeSelect.
                    SHAType itemType = Convert2Shatype((PackageCreateKind)apInfo.ApplicationTypeSelect[i]);

                    if (!CommonUtility.CheckScenarioName("System_" + apInfo.ApplicationSelect[i]))
                    {
                        result.Add(new SHATableItem { Name = apInfo.ApplicationSelect[i], Type = itemType, Parameter = string.Empty, DefaultParameter = string.Empty });
                    }
                    else
                    {
                        // Mirrors the update rule: the parameter at the same index in
                        // ApplicationSelectPara, and the default at the name's position in
                        // ApplicationName.
                        result.Add(new SHATableItem { Name = apInfo.ApplicationSelect[i], Type = itemType, Parameter = apInfo.ApplicationSelectPara[i], DefaultParameter = apInfo.ApplicationDeFaultPara[apInfo.ApplicationName.IndexOf(apInfo.ApplicationSelect[i])] });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get sha table items.
        /// </summary>
        /// <param name="hotfixInfo">hotfix info.</param>
        /// <param name="apInfo">ap info.</param>
        /// <returns>sha table items.</returns>
        private List<SHATableItem> GetAddSHATableItems(IHotfixInfo hotfixInfo, IAPInfo apInfo)
        {
            List<SHATableItem> result = new List<SHATableItem>();

            // Lists the known updates not yet selected, with their defaults, as candidates for the
            // add table; selected names are skipped by exact match.
            if (hotfixInfo != null &&
                hotfixInfo.Hotfix != null &&
                hotfixInfo.Hotfix.Count > 0 &&
                hotfixInfo.HotfixSelect != null)
            {
                for (int i = 0; i < hotfixInfo.Hotfix.Count; i++)
                {
                    if (!hotfixInfo.HotfixSelect.Contains(hotfixInfo.Hotfix[i]))
                    {
                        result.Add(new SHATableItem { Name = hotfixInfo.Hotfix[i], Type = SHAType.Hotfix, DefaultParameter = hotfixInfo.HotfixDefaultPara[i] });
                    }
                }
            }

            // Applications are offered for adding only when IsDraviriaEdtion is false; otherwise
            // the add table holds updates alone.
            if (!ProductManager.Instance.ManifestInfo.IsDraviriaEdtion() &&
                apInfo != null &&
                apInfo.ApplicationName != null &&
                apInfo.ApplicationName.Count > 0 &&
                apInfo.ApplicationSelect != null)
            {
                for (int i = 0; i < apInfo.ApplicationName.Count; i++)
                {
                    if (!apInfo.ApplicationSelect.Contains(apInfo.ApplicationName[i]))
                    {
                        SHAType itemType = Convert2Shatype((PackageCreateKind)apInfo.ApplicationType[i]);
                        result.Add(new SHATableItem { Name = apInfo.ApplicationName[i], Type = itemType, DefaultParameter = apInfo.ApplicationDeFaultPara[i] });
                    }
                }
            }

            return result;
        }

        private SHAType Convert2Shatype(PackageCreateKind type)
        {
            SHAType itemType = SHAType.Service;
            // Boot and file packages map to FileTrans and every other kind to Application, so this
            // never returns Service or Hotfix.
            if (type == PackageCreateKind.APM_CRE_BOOT || type == PackageCreateKind.APM_CRE_FILE)
            {
                itemType = SHAType.FileTrans;
            }
            else
            {
                itemType = SHAType.Application;
            }
            return itemType;
        }

        /// <summary>
        /// create disk table view.
        /// </summary>
        /// <param name="diskNum">disk num.</param>
        /// <returns>disk table view.</returns>
        private SSCTableView CreateDiskTableView(List<DiskInfo> diskNum, bool RestroeFalg)
        {
            SSCTableView result = new SSCTableView();
            int colNum;
            string[] headesStr;
            string[] tablewidth;
            // Restore layout has five columns for source and destination disk and partitions plus
            // edit; backup layout has four for disk, partition, processing mode and edit. Each
            // count matches the list DiskTableModel selects with the same flag.
            if (RestroeFalg)
            {
                colNum = 5;
                headesStr = new string[] { Resources.Messages.Text_SrcDiskNumber, Resources.Messages.Text_SrcPartitionNumber, Resources.Messages.Text_DestDiskNumber, Resources.Messages.Text_DestPartitionNumber, Resources.Messages.Text_Edit };
                tablewidth = new string[] { "5%", "10%", "10%", "10%", "10%", "10%" };
            }
            else
            {
                colNum = 4;
                headesStr = new string[] { Resources.Messages.Text_DiskNumber, Resources.Messages.Text_PartitionNumber, Resources.Messages.Text_Processingmode, Resources.Messages.Text_Edit };
                tablewidth = new string[] { "5%", "30%", "20%", "10%", "10%" };
            }

            DiskTableModel tableModel = new DiskTableModel(colNum, RestroeFalg);
            // Row ids are built from the same rows in the same order, so each row id matches its
            // row.
            tableModel.SetObjects(diskNum.ToArray(), SetdiskNumTableRowId(diskNum, RestroeFalg));
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(
                headesStr,tablewidth);
            
            result = DPMUtility.CreateSSCTableView(tableModel, diskNum.Count);

            return result;
        }

        /// <summary>
        ///  Set disk number tablerow ID.
        /// </summary>
        /// <param name="diskNum">disk num.</param>
        /// <param name="RestroeFalg">is restore or not.</param>
        /// <returns>table row.</returns>
        private string[] SetdiskNumTableRowId(List<DiskInfo> diskNum, bool RestroeFalg)
        {
            List<string> dicElement = new List<string>();
            // Restore ids join source disk, source partitions, destination disk and destination
            // partitions with hyphens, for example 0-1,2-1-3. Backup ids join disk, partitions and
            // a v or f mode letter with &, for example 0&a-v&v. These are the layouts MakeDiskData
            // splits.
            if (RestroeFalg)
            {
                foreach (DiskInfo d in diskNum)
                {
                    dicElement.Add(d.Srcdisknum + "-" + d.SrcPartitionNum + "-" + d.Desdisknum + "-" + d.DesPartitionNum);
                }
            }
            else
            {
                foreach (DiskInfo d in diskNum)
                {
                    string flag = "v"; //valid sector 
                    if (d.Fullsector) //full sector
                    {
                         flag = "f";
                    }
                    dicElement.Add(d.DiskNum + "&" + d.PartitionNum + "&" + flag);
                }
            }

            return dicElement.ToArray();
        }

        private List<PartitionInfo> CreatePartitionList(string PartitionNum)
        {
            List<PartitionInfo> partitionlist = new List<PartitionInfo>();
            // Parses a comma list such as 1-f,2,3-v into rows: 1 full-sector, 2 valid-sector, 3
            // valid-sector. A null or empty string gives an empty list.
            if (string.IsNullOrEmpty(PartitionNum))
            {
                return partitionlist;
            }

            List<string> PartitionNumList = PartitionNum.Split(',').ToList();

            for (int i = 0; i < PartitionNumList.Count; i++)
            {
                PartitionInfo temp = new PartitionInfo();

                // Only the first two hyphen parts are read; a second part of f in any case means
                // full sector, and anything else means valid sector.
                List<string> valueList = PartitionNumList[i].Split('-').ToList();
                if (valueList.Count == 1 )
                {
                    temp.PartitionNum = valueList[0];
                    temp.Fullsector = false;
                    partitionlist.Add(temp);
                }
                else
                {
                    temp.PartitionNum = valueList[0];
                    if (valueList[1].Equals("f", StringComparison.OrdinalIgnoreCase))
                    {
                        temp.Fullsector = true;
                    }
                    else
                    {
                        temp.Fullsector = false;
                    }
                    partitionlist.Add(temp);
                }
            }

            return partitionlist;
        }

        /// <summary>
        /// Create Partiton Table View.
        /// </summary>
        /// <param name="partitionNum">partition info list.</param>
        /// <param name="RestroeFalg">is restore or not.</param>
        /// <returns>Partition Table View.</returns>
        private SSCTableView CreatePartitionTableView(List<PartitionInfo> partitionNum, bool RestroeFalg)
        {
            SSCTableView result = new SSCTableView();
            int colNum;
            string[] headesStr;
            string[] tablewidth;
            // Both layouts use three columns, matching PartitionTableModel's lists.
            if (RestroeFalg)
            {
                colNum = 3;
                headesStr = new string[] { Resources.Messages.Text_SrcPartitionNumber, Resources.Messages.Text_DestPartitionNumber, Resources.Messages.Text_Edit };
                tablewidth = new string[] { "5%", "10%", "20%", "10%" };
            }
            else
            {
                colNum = 3;
                headesStr = new string[] { Resources.Messages.Text_PartitionNumber, Resources.Messages.Text_Processingmode, Resources.Messages.Text_Edit };
                tablewidth = new string[] { "5%", "30%", "20%", "10%" };
            }

            PartitionTableModel tableModel = new PartitionTableModel(colNum, RestroeFalg);
            // Unlike the disk and package tables, no row ids are passed for partitions.
            tableModel.SetObjects(partitionNum.ToArray());
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(
                headesStr, tablewidth);
            
            result = DPMUtility.CreateSSCTableView(tableModel, partitionNum.Count);

            return result;
        }

        /// <summary>
        /// sha table row id.
        /// </summary>
        /// <param name="shaTableItems">sha table items.</param>
        /// <returns>table row id.</returns>
        private string[] SetSHATableRowId(List<SHATableItem> shaTableItems)
        {
            List<string> dicElement = new List<string>();

            foreach (SHATableItem item in shaTableItems)
            {
                // Each id is the type's string form and the name joined by an underscore, so an
                // update row named Pkg1 gets an id that starts with Hotfix's string form followed
                // by _Pkg1.
                dicElement.Add(string.Format("{0}_{1}", CommonUtility.ConvertEnumTypeToString(item.Type), item.Name));
            }

            return dicElement.ToArray();
        }
    }
}
