/*
 * Builds the JSON for a disk viewer panel for one managed computer. Page_Load reads the computer
 * identifier, the showHide flag and the action from the request. It fetches the computer and its
 * disks through the session's DPM API and clears the partition lists of disks whose status is
 * false. Depending on the action, it adds a navigation path, a license-based menu, row-count combo
 * boxes, a machine-name table and three tables to one Hashtable, which is then serialized and
 * written as the response. Each of the disk detail, disk list and partition list tables pairs a
 * nested model, which turns one disk or partition into cells, with an Init method that sets
 * headers and paging and a Create method that stores the view in the response and saves it by
 * name; GetPartitionList renumbers the shared partition objects per disk before the partition list
 * is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;

namespace WebConsole.Dpm.WebPage
{
    public class Resource_Computer_Action_DiskViewerAction : SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Collects every key that ends up in the JSON response. Hashtable.Add throws on a key that
        /// is already present, so each Create method may run at most once per request; each action
        /// branch adds each key only once.
        /// </summary>
        private Hashtable serializerData = new Hashtable();

        /// <summary>
        /// PageLoadメソッドです。
        /// 画面の作成を行います。
        /// </summary>
        /// <param name="sender">
        /// イベント発生元インスタンス。
        /// </param>
        /// <param name="e">
        /// 発生イベントクラスです。
        /// </param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);

            DPMUtility.DumpHttpReuest(Request, logger);

            // The computer is identified by the extensionData request value; its ID is reused
            // below to build the link back to the computer detail page.
            ComputerIdentifier computerIdentifier = new ComputerIdentifier(Request["extensionData"]);
            bool showHide = false;
            // Only the exact, case-sensitive string "true" turns on hidden partitions; any other
            // value leaves showHide false and keeps hidden partitions out of both partition views.
            if (Request["showHide"].Equals("true"))
            {
                showHide = true;
            }

            // 選択したコンピューター情報を取得
            IComputerInfo computerInfo = DpmAPIManager
                .GetAPI(this.Session.SessionID)
                .Resource
                .GetComputer(computerIdentifier, GetPowerStatusKind.NotNeed, false);

            // アクションパネルに表示されるコンピュータ名を取得する
            string computerName = ComputerUtility.GetComputerDisplayName(computerInfo);
            // The numeric ComputerId from the machine info is passed together with the identifier
            // to fetch the disks, so the computer lookup has to succeed first.
            int computerId = computerInfo.MachineInfo.ComputerId;

            // The disks are fetched before the action is examined, so every action, even an
            // unrecognized one, makes both API calls.
            IList<IDiskInfo> diskInfoList = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetDiskViewerInfo(computerIdentifier, computerId);
            foreach (IDiskInfo disk in diskInfoList)
            {
                // Disks whose status is false lose their partitions here. The partitions column of
                // the detail table is then empty for them, and GetPartitionList takes nothing from
                // them, so every partition that reaches the partition models belongs to a disk
                // with DiskStatus true.
                if (!disk.DiskStatus)
                {
                    disk.PartInfoList = new List<IPartitionInfo>();
                }
            }
            
            // 画面に表示するタイトル作成
            string pageTitle = Resources.Message.DPM.Global.Title_DiskViewer;

            // リソース名取得
            string selectedUrl = DPMUtility.GetActinSelectedUrl(
                computerName, 
                Request["parentID"], 
                computerIdentifier.ID, 
                "Resource/Computer/ComputerDetail.aspx", 
                "Resource/Computer/Action/ComputerDetailAction.aspx"
                );

            // "show" builds the full panel: navigation path, configuration menu, machine name,
            // three row-count combo boxes and all three tables. "showorhide" rebuilds only the
            // three tables with the new showHide value. "refresh" rebuilds the path, machine name
            // and tables but not the menu or combo boxes. Any other value only logs a warning, and
            // nothing is added to the response.
            switch (Request["action"])
            {
                case "show":

                    serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], computerName, selectedUrl, pageTitle, "void(0)"));

                    // （コンフィグレーションメニューの作成)
                    SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "DiskViewer", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("ConfigurationMenu", configurationMenu);

                    CreateMachineNameTable(serializerData, computerName);
                    // Each combo box is created under the same name as the key it is stored under.
                    serializerData.Add("diskDetailCountCombBox", DPMUtility.CreateDisplayCountCombBox("diskDetailCountCombBox"));
                    serializerData.Add("diskListCountCombBox", DPMUtility.CreateDisplayCountCombBox("diskListCountCombBox"));
                    serializerData.Add("partitionListCountCombBox", DPMUtility.CreateDisplayCountCombBox("partitionListCountCombBox"));
                    // The three tables share the same disk and partition objects;
                    // CreatePartitionListTable runs last, and its GetPartitionList writes PartNum
                    // on the same partition objects that the detail table holds.
                    CreateDiskDetailTable(serializerData, diskInfoList, showHide);
                    CreateDiskListTable(serializerData, diskInfoList);
                    CreatePartitionListTable(serializerData, diskInfoList, showHide);

                    break;
                case "showorhide":
                    CreateDiskDetailTable(serializerData, diskInfoList, showHide);
                    CreateDiskListTable(serializerData, diskInfoList);
                    CreatePartitionListTable(serializerData, diskInfoList, showHide);
                    break;
                case "refresh":
                    // 表示しているコンピュータ名が正しいかどうかを判定するため、ノードパスを生成
                    serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], computerName, selectedUrl, pageTitle, "void(0)"));
                    CreateMachineNameTable(serializerData, computerName);
                    CreateDiskDetailTable(serializerData, diskInfoList, showHide);
                    CreateDiskListTable(serializerData, diskInfoList);
                    CreatePartitionListTable(serializerData, diskInfoList, showHide);
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            // Every branch ends here, so the response is always the serialized Hashtable,
            // whichever action was requested.
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.InfoFormat("Exit : {0} :: Page_Load", GetType().Name);
        }

        /// <summary>
        /// Flattens the partitions of all disks into one list in disk order and numbers them per
        /// disk, starting again at 1 for each disk. A partition is kept when showHide is true or it
        /// is not hidden, and only kept partitions get a number, written into PartNum on the shared
        /// object. Example: disk 0 with partitions visible, hidden, visible and showHide false
        /// yields PartNum 1 and 2 for the two visible ones; with showHide true they become 1, 2, 3.
        /// A disk with an empty list adds nothing.
        /// </summary>
        private IList<IPartitionInfo> GetPartitionList(IList<IDiskInfo> diskInfoList, bool showHide)
        {
            IList<IPartitionInfo> partList = new List<IPartitionInfo>();
            foreach (IDiskInfo disk in diskInfoList)
            {
                int partCount = 1;
                foreach (IPartitionInfo part in disk.PartInfoList)
                {
                    if (showHide || !part.HideFlag)
                    {
                        part.PartNum = partCount;
                        partList.Add(part);
                        partCount++;
                    }
                }
            }
            return partList;
        }

        /// <summary>
        /// Wraps the single computer name in an object table view and stores it under
        /// machineNameTableView.
        /// </summary>
        private void CreateMachineNameTable(Hashtable serializerData, string computerName)
        {
            SSCObjectTableView machineNameTableView = InitMachineNameTable(computerName);
            serializerData.Add("machineNameTableView", machineNameTableView);
        }

        private SSCObjectTableView InitMachineNameTable(string machineName)
        {
            logger.DebugFormat("Enter : {0}.InitMachineNameTable", GetType().Name);
            logger.DebugFormat("InitMachineNameTable.machineName = {0}", machineName);
            // The name is passed as a one-element array because MachineNameTableModel only
            // recognizes a string array and reads its first element.
            MachineNameTableModel machineNameTableModel = new MachineNameTableModel(this);
            machineNameTableModel.SetObject(new string[] { machineName });

            SSCObjectTableView view = new SSCObjectTableView();
            view.tableModel = machineNameTableModel;
            logger.DebugFormat("Exit : {0}.InitMachineNameTable", GetType().Name);
            return view;
        }

        private class MachineNameTableModel : SSCObjectTableModel
        {
            SSCPage sscPage;

            public MachineNameTableModel(SSCPage sscPage)
            {
                this.sscPage = sscPage;
            }

            /// <summary>
            /// Produces one key/value row labelled with Text_MachineName. Anything other than a
            /// string array yields no rows, and an empty array throws on index 0.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> rows = new List<SSCTableRow>();
                if (obj is string[])
                {
                    string[] machineName = obj as string[];
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MachineName, machineName[0]));
                }

                return rows.ToArray();

            }
        }

        /// <summary>
        /// Builds the disk detail table from TableParameters created here with the default display
        /// count. It stores the view in the response under diskDetailTable and saves it under the
        /// same name.
        /// </summary>
        private void CreateDiskDetailTable(Hashtable serializerData, IList<IDiskInfo> diskInfoList, bool showHide)
        {
            TableParameters param = new TableParameters("diskDetailTable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);

            SSCTableView diskDetailTable
                = InitDiskDetailTable(
                    diskInfoList,
                    param.MaxRows, param.CurrentPage,
                    showHide
                );
            serializerData.Add("diskDetailTable", diskDetailTable);
            CommonUtility.SaveDetailTableView(diskDetailTable, "diskDetailTable");
        }

        /// <summary>
        /// Same pattern for the disk list table, which does not depend on showHide.
        /// </summary>
        private void CreateDiskListTable(Hashtable serializerData, IList<IDiskInfo> diskInfoList)
        {
            TableParameters param = new TableParameters("diskListTable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            SSCTableView diskListTable
                = InitDiskListTable(
                    diskInfoList,
                    param.MaxRows, param.CurrentPage
                );
            serializerData.Add("diskListTable", diskListTable);
            CommonUtility.SaveDetailTableView(diskListTable, "diskListTable");
        }

        /// <summary>
        /// The partition table is built from the flat list GetPartitionList returns, so its paging
        /// counts partitions across all disks, not disks.
        /// </summary>
        private void CreatePartitionListTable(Hashtable serializerData, IList<IDiskInfo> diskInfoList, bool showHide)
        {
            TableParameters param = new TableParameters("partitionListTable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);

            IList<IPartitionInfo> partList = GetPartitionList(diskInfoList, showHide);

            SSCTableView partitionListTable
                = InitPartitionListTable(
                    partList,
                    param.MaxRows, param.CurrentPage
                );
            serializerData.Add("partitionListTable", partitionListTable);
            CommonUtility.SaveDetailTableView(partitionListTable, "partitionListTable");
        }

        /// <summary>
        /// Rejects a null list with InternalOperationException.ArgumentError. Each disk becomes one
        /// row, with the row id from setRowId at the same index, a 10% disk column and a 90%
        /// partition column.
        /// </summary>
        private SSCTableView InitDiskDetailTable(IList<IDiskInfo> diskInfoList, int maxRow, int currentPage, bool showHide)
        {
            logger.DebugFormat("Enter : {0}.InitDiskDetailTable", GetType().Name);
            if (diskInfoList == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            SSCTableView view = new SSCTableView();
            DiskDetailTableModel diskDetailTableModel = new DiskDetailTableModel(this, showHide);
            diskDetailTableModel.SetObjects(diskInfoList.ToArray(), setRowId(diskInfoList));
            diskDetailTableModel.head = DPMUtility.CreateTableHeadRow(new string[] { 
                (string)GetLocalResourceObjectWithoutTransliteration("Text_DiskInfo"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_PartitionInfo")},
                new string[] { "10%", "90%" });

            view = DPMUtility.CreateSSCTableView(diskDetailTableModel, maxRow, currentPage);
            logger.DebugFormat("Exit : {0}.InitDiskDetailTable", GetType().Name);
            return view;
        }

        /// <summary>
        /// Builds one row id per disk, in list order, as "diskdetail_row" followed by the disk
        /// number; disk 3 gives "diskdetail_row3". The ids are distinct only as long as the disk
        /// numbers are.
        /// </summary>
        private string[] setRowId(IList<IDiskInfo> diskInfoList)
        {
            if (diskInfoList == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            List<string> rowIds = new List<string>();
            foreach (IDiskInfo disk in diskInfoList)
            {
                string rowId = "diskdetail_row";
                rowIds.Add(rowId + disk.DiskNumber);
            }
            return rowIds.ToArray();
        }

        /// <summary>
        /// Turns one IDiskInfo into the two cells of a disk detail row: a stacked summary of the
        /// disk and a nested table of its partitions. The showHide value given at construction
        /// decides whether hidden partitions are drawn.
        /// </summary>
        public class DiskDetailTableModel : SSCTableModel
        {
            /// <summary>
            /// The order of this array fixes the column order, and its length is the column count
            /// passed to the base class; the column index given to ConvertToCell is looked up here.
            /// The constants are compile-time values, so using them before their declaration is
            /// valid.
            /// </summary>
            private static string[] tableColList =
                new string[] { COL_DISKS, COL_PARTITIONS };

            private SSCPage sscPage;
            private bool showHide;
            private const string COL_DISKS = "disk";
            private const string COL_PARTITIONS = "partitions";

            public DiskDetailTableModel(SSCPage sscPage, bool showHide)
                : base(tableColList.Length)
            {
                this.sscPage = sscPage;
                this.showHide = showHide;
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                string tableCol = tableColList[column];
                SSCTableCell resultCell = new SSCTableCell();

                IDiskInfo targetObj = obj as IDiskInfo;
                // One breakLine cell instance is reused between every pair of lines in both
                // columns.
                SSCTableCell breakLine = new SSCTableCell();
                breakLine.type = "breakLine";

                switch (tableCol)
                {
                    case COL_DISKS:
                        {
                            //グループ
                            SSCTableCell diskCell = new SSCTableCell();
                            diskCell.type = "container";

                            string diskString = sscPage.GetLocalResourceObject("Text_Head_Disk").ToString();
                            SSCTableCell diskNumberCell = SSCTableCell.CreateTextCell(diskString + targetObj.DiskNumber);
                            ulong diskSize = 0;

                            string diskTypeString = string.Empty;

                            // For a disk with status false, the summary is the number, a blank
                            // size line and the unknown-status text, with no controller line. Here
                            // size comes before type, while a disk with a known status shows type
                            // before size.
                            if (!targetObj.DiskStatus)
                            {
                                // UnKnwonと表示する
                                string text = sscPage.GetLocalResourceObject("Text_DiskStatus_Unknown").ToString();
                                SSCTableCell diskTypeCell = SSCTableCell.CreateTextCell(text);
                                SSCTableCell diskSizeCell = SSCTableCell.CreateTextCell(" ");
                                diskCell.cells = new SSCTableCell[] { diskNumberCell, breakLine, diskSizeCell, breakLine, diskTypeCell };
                            }
                            else
                            {
                                // Maps the disk type to a localized label; any type not listed
                                // falls back to Text_DiskFS_Unknown.
                                switch (targetObj.DiskType)
                                {
                                    case DiskType.Basic:
                                        diskTypeString = sscPage.GetLocalResourceObject("Text_Disk_Basic").ToString();
                                        break;
                                    case DiskType.Dynamic:
                                        diskTypeString = sscPage.GetLocalResourceObject("Text_Disk_Dynamic").ToString();
                                        break;
                                    case DiskType.GPT:
                                        diskTypeString = sscPage.GetLocalResourceObject("Text_Disk_Gpt").ToString();
                                        break;
                                    case DiskType.XFSJournal:
                                        diskTypeString = sscPage.GetLocalResourceObject("Text_Disk_XFSJournal").ToString();
                                        break;
                                    default:
                                        diskTypeString = sscPage.GetLocalResourceObject("Text_DiskFS_Unknown").ToString();
                                        break;
                                }

                                SSCTableCell diskTypeCell = SSCTableCell.CreateTextCell(diskTypeString);
                                try
                                {
                                    // DiskSize arrives as a string; a value that is not a valid
                                    // unsigned 64-bit number is logged and turned into
                                    // ArgumentError, which ends the request without writing the
                                    // tables.
                                    diskSize = UInt64.Parse(targetObj.DiskSize);
                                }
                                catch (Exception)
                                {
                                    logger.Error("Cannot parse string to ulong, DiskSize is invalid");
                                    throw InternalOperationException.ArgumentError;
                                }
                                SSCTableCell diskSizeCell = SSCTableCell.CreateTextCell(DPMUtility.ConvertDiskSizeWithoutDetail(diskSize));
                                // The controller line joins DiskAttribute and DiskLocation with a
                                // single space.
                                SSCTableCell diskLocation = SSCTableCell.CreateTextCell(targetObj.DiskAttribute + ' ' + targetObj.DiskLocation);
                                diskCell.cells = new SSCTableCell[] { diskNumberCell, breakLine, diskTypeCell, breakLine, diskSizeCell, breakLine, diskLocation };
                            }

                            resultCell = diskCell;

                            break;
                        }
                    case COL_PARTITIONS:
                        {
                            // Visible partitions are counted first because the nested table's cell
                            // array is sized before it is filled: all partitions when showHide is
                            // true, otherwise only the visible ones.
                            int partCount = targetObj.PartInfoList.Count;
                            int showPartCount = 0;
                            foreach (IPartitionInfo partition in targetObj.PartInfoList)
                            {
                                if (!partition.HideFlag)
                                {
                                    showPartCount++;
                                }
                            }
                            int partNumbs = showHide ? partCount : showPartCount;
                            ulong diskSize = 0;

                            SSCTableCell partcontainer = new SSCTableCell();
                            partcontainer.css = "innerTable-outerdiv";
                            partcontainer.type = "div";

                            SSCTableCell partTablecontainer = new SSCTableCell();
                            partTablecontainer.css = "innerTable";
                            // Each slot is filled at index partNum - 1, so the partition numbers
                            // used must cover 1 to partNums exactly once each.
                            partTablecontainer.cells = new SSCTableCell[partNumbs];
                            partTablecontainer.type = "table";

                            // Reused from here on as the 1-based number of the next visible
                            // partition.
                            showPartCount = 1;
                            for (int partIndex = 0; partIndex < partCount; partIndex++)
                            {
                                IPartitionInfo partData = targetObj.PartInfoList[partIndex];
                                // Without showHide, numbers follow the visible order: for
                                // partitions visible, hidden, visible, the array has two slots,
                                // and the two visible ones land at numbers 1 and 2 while the
                                // hidden one is skipped. With showHide, the number comes from the
                                // partition's own PartNum, which GetPartitionList sets to 1, 2, 3
                                // for the three of them.
                                int partNum = showHide ? partData.PartNum : showPartCount;
                                if (!partData.HideFlag || showHide)
                                {
                                    SSCTableCell partitionCell = new SSCTableCell();
                                    partitionCell.type = "container";

                                    string partnString = sscPage.GetLocalResourceObject("Text_Head_Partition").ToString();
                                    SSCTableCell partNumberCell = SSCTableCell.CreateAlignCenterTextCell(partnString + partNum);
                                    SSCTableCell partFsCell = new SSCTableCell();

                                    if (partData.HideFlag)
                                    {
                                        // Hidden partitions are drawn only when showHide is true,
                                        // and they show the fixed text "hidden partition" in place
                                        // of a file system.
                                        partFsCell = SSCTableCell.CreateAlignCenterTextCell("hidden partition");
                                    }
                                    else
                                    {
                                        partFsCell = SSCTableCell.CreateAlignCenterTextCell(partData.PartFileSystem.ToString());
                                    }
                                    try
                                    {
                                        diskSize = UInt64.Parse(partData.PartSize);
                                    }
                                    catch (Exception)
                                    {
                                        logger.Error("Cannot parse string to ulong, PartitionSize is invalid");
                                        throw InternalOperationException.ArgumentError;
                                    }
                                    // Same parsing rule as the disk size: an invalid PartSize ends
                                    // the request with ArgumentError.
                                    SSCTableCell partSizeCell = SSCTableCell.CreateAlignCenterTextCell(DPMUtility.ConvertDiskSizeWithoutDetail(diskSize));
                                    SSCTableCell partStatusCell = SSCTableCell.CreateTextCell(partData.PartStatus);

                                    partitionCell.cells = new SSCTableCell[] { partNumberCell, breakLine, partFsCell, breakLine, partSizeCell, breakLine, partStatusCell };

                                    // Selects the cell style. Partitions on non-Basic disks get
                                    // innerCellOther; on Basic disks, primary and extended
                                    // partitions get their own classes, and other Basic partition
                                    // types get no class.
                                    if (!partData.DiskType.Equals(DiskType.Basic))
                                    {
                                        partitionCell.css = "innerCellOther";
                                    }
                                    else
                                    {
                                        if (partData.PartType.Equals(PartType.Primary))
                                        {
                                            partitionCell.css = "innerCellPrimary";

                                        }
                                        else if (partData.PartType.Equals(PartType.Extended))
                                        {
                                            partitionCell.css = "innerCellExtend";

                                        }
                                    }
                                    partTablecontainer.cells[partNum - 1] = partitionCell;
                                    if (!partData.HideFlag)
                                    {
                                        showPartCount++;
                                    }
                                }
                            }
                            // The nested table is wrapped in an outer div cell, which becomes the
                            // result for this column.
                            partcontainer.cells = (new SSCTableCell[] { partTablecontainer });
                            resultCell = partcontainer;
                            break;
                        }
                }

                return resultCell;
            }
        }

        /// <summary>
        /// Turns one IDiskInfo into the four disk list columns (number, type, size and controller)
        /// in the order of tableColList.
        /// </summary>
        public class DiskListTableModel : SSCTableModel
        {
            private const string COL_DISK = "disk";
            private const string COL_TYPE = "diskType";
            private const string COL_SIZE = "diskSize";
            private const string COL_CONTROLLER = "diskController";
            private static string[] tableColList =
                new string[] { COL_DISK, COL_TYPE, COL_SIZE, COL_CONTROLLER };

            private SSCPage sscPage;

            public DiskListTableModel(SSCPage sscPage)
                : base(tableColList.Length)
            {
                this.sscPage = sscPage;
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell resultCell = new SSCTableCell();

                IDiskInfo targetObj = obj as IDiskInfo;

                string tableCol = tableColList[column];
                switch (tableCol)
                {
                    case COL_DISK:
                        {
                            string diskString = sscPage.GetLocalResourceObject("Text_Head_Disk").ToString();
                            resultCell = SSCTableCell.CreateTextCell(diskString + targetObj.DiskNumber);
                            break;
                        }
                    case COL_TYPE:
                        {
                            string text = string.Empty;
                            // A disk with status false shows empty type and size cells, but its
                            // controller column is still filled.
                            if (targetObj.DiskStatus == false)
                            {
                                text = string.Empty;
                            }
                            else
                            {
                                switch (targetObj.DiskType)
                                {
                                    case DiskType.Basic:
                                        {
                                            text = sscPage.GetLocalResourceObject("Text_Disk_Basic").ToString();
                                            break;
                                        }
                                    case DiskType.Dynamic:
                                        {
                                            text = sscPage.GetLocalResourceObject("Text_Disk_Dynamic").ToString();
                                            break;
                                        }
                                    case DiskType.GPT:
                                        {
                                            text = sscPage.GetLocalResourceObject("Text_Disk_Gpt").ToString();
                                            break;
                                        }
                                    case DiskType.XFSJournal:
                                        {
                                            text = sscPage.GetLocalResourceObject("Text_Disk_XFSJournal").ToString();
                                            break;
                                        }
                                    default:
                                        {
                                            text = sscPage.GetLocalResourceObject("Text_Disk_Unknown").ToString();
                                            break;
                                        }
                                }
                            }
                            resultCell = SSCTableCell.CreateTextCell(text);
                            break;
                        }
                    case COL_SIZE:
                        {
                            if (targetObj.DiskStatus == true)
                            {
                                ulong temp = 0;
                                try
                                {
                                    // Parsed only for disks with status true; an invalid size ends
                                    // the request with ArgumentError.
                                    temp = UInt64.Parse(targetObj.DiskSize);
                                }
                                catch (Exception)
                                {
                                    logger.Error("Cannot parse string to ulong, DiskSize is invalid");
                                    throw InternalOperationException.ArgumentError;
                                }
                                resultCell = SSCTableCell.CreateTextCell(DPMUtility.ConvertDiskSizeWithoutDetail(temp));
                            }
                            else
                            {
                                resultCell = SSCTableCell.CreateTextCell(string.Empty);
                            }
                            break;
                        }
                    case COL_CONTROLLER:
                        {
                            string text = string.Empty;
                            text = targetObj.DiskAttribute + ' ' + targetObj.DiskLocation;
                            resultCell = SSCTableCell.CreateTextCell(text);
                            break;
                        }
                }

                return resultCell;
            }
        }

        /// <summary>
        /// Builds the disk list with one row per disk and four equal-width columns; unlike the
        /// detail table, it sets no row ids.
        /// </summary>
        private SSCTableView InitDiskListTable(IList<IDiskInfo> diskInfoList, int maxRow, int currentPage)
        {
            SSCTableView view = new SSCTableView();
            DiskListTableModel diskListTableModel = new DiskListTableModel(this);
            diskListTableModel.SetObjects(diskInfoList.ToArray());

            diskListTableModel.head = DPMUtility.CreateTableHeadRow(new string[] { 
                (string)GetLocalResourceObjectWithoutTransliteration("Text_Head_Disk"), 
                (string)GetLocalResourceObjectWithoutTransliteration("Text_Head_Type"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_Head_Size"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_Head_controller")},
                new string[] { "25%", "25%", "25%", "25%" });

            view = DPMUtility.CreateSSCTableView(diskListTableModel, maxRow, currentPage);
            return view;
        }

        /// <summary>
        /// Builds the partition list with one row per entry of the list GetPartitionList has
        /// already filtered and numbered, under four equal-width columns.
        /// </summary>
        private SSCTableView InitPartitionListTable(IList<IPartitionInfo> partList, int maxRow, int currentPage)
        {
            logger.DebugFormat("Enter : {0}.InitPartitionListTable", GetType().Name);

            SSCTableView view = new SSCTableView();
            PartitionListTableModel partitionListTableModel = new PartitionListTableModel(this);
            partitionListTableModel.SetObjects(partList.ToArray());

            partitionListTableModel.head = DPMUtility.CreateTableHeadRow(new string[] { 
                (string)GetLocalResourceObjectWithoutTransliteration("Text_Head_Partition"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_Head_Type"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_Head_Size"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_Head_FileSys")},
                new string[] { "25%", "25%", "25%", "25%" });

            view = DPMUtility.CreateSSCTableView(partitionListTableModel, maxRow, currentPage);
            logger.DebugFormat("Enter : {0}.InitPartitionListTable", GetType().Name);
            return view;
        }

        /// <summary>
        /// Turns one IPartitionInfo into partition name, type, size and file system cells.
        /// </summary>
        public class PartitionListTableModel : SSCTableModel
        {
            private const string COL_PARTITION = "partition";
            private const string COL_TYPE = "partitionType";
            private const string COL_SIZE = "partitionSize";
            private const string COL_FILESYS = "partitionFileSys";
            private static string[] tableColList =
                new string[] { COL_PARTITION, COL_TYPE, COL_SIZE, COL_FILESYS };

            private SSCPage sscPage;

            public PartitionListTableModel(SSCPage sscPage)
                : base(tableColList.Length)
            {
                this.sscPage = sscPage;
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell resultCell = new SSCTableCell();

                IPartitionInfo targetObj = obj as IPartitionInfo;
                string tableCol = tableColList[column];
                switch (tableCol)
                {
                    case COL_PARTITION:
                        {
                            string partnString = sscPage.GetLocalResourceObject("Text_Head_Partition").ToString();
                            // The label combines the disk number with the per-disk number from
                            // GetPartitionList; partition 2 of disk 0 reads as the
                            // Text_Head_Partition text followed by "0-2".
                            resultCell = SSCTableCell.CreateTextCell(partnString + targetObj.DiskNum + "-" + targetObj.PartNum);
                            break;
                        }
                    case COL_TYPE:
                        {

                            string text = string.Empty;
                            // Only Basic, Dynamic and GPT have their own labels here; every other
                            // type shows Text_Disk_Unknown.
                            switch (targetObj.DiskType)
                            {
                                case DiskType.Basic:
                                    {
                                        text = sscPage.GetLocalResourceObject("Text_Disk_Basic").ToString();
                                        break;
                                    }
                                case DiskType.Dynamic:
                                    {
                                        text = sscPage.GetLocalResourceObject("Text_Disk_Dynamic").ToString();
                                        break;
                                    }
                                case DiskType.GPT:
                                    {
                                        text = sscPage.GetLocalResourceObject("Text_Disk_Gpt").ToString();
                                        break;
                                    }
                                default:
                                    {
                                        text = sscPage.GetLocalResourceObject("Text_Disk_Unknown").ToString();
                                        break;
                                    }
                            }
                            resultCell = SSCTableCell.CreateTextCell(text);
                            break;
                        }
                    case COL_SIZE:
                        {
                            // No status check is needed because partitions of disks with status
                            // false were cleared in Page_Load; an invalid PartSize still ends the
                            // request with ArgumentError.
                            ulong temp = 0;
                            try
                            {
                                temp = UInt64.Parse(targetObj.PartSize);
                            }
                            catch (Exception)
                            {
                                logger.Error("Cannot parse string to ulong, PartitionSize is invalid");
                                throw InternalOperationException.ArgumentError;
                            }
                            resultCell = SSCTableCell.CreateTextCell(DPMUtility.ConvertDiskSizeWithoutDetail(temp));
                            break;
                        }
                    case COL_FILESYS:
                        {
                            // Hidden partitions reach this model only when showHide is true, and
                            // they show "hidden partition" in place of a file system.
                            if (targetObj.HideFlag)
                            {
                                string hiddenText = "hidden partition";
                                resultCell = SSCTableCell.CreateTextCell(hiddenText);
                            }
                            else
                            {
                                resultCell = SSCTableCell.CreateTextCell(targetObj.PartFileSystem);
                            }
                            break;
                        }
                }

                return resultCell;
            }
        }
    }
}
