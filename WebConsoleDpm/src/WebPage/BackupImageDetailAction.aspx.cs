/*
 * Builds the JSON answer for one backup image's detail page, and only when the request's action is
 * "show". PageInit fetches the image once and passes it to several table builders. Two key-value
 * tables hold the image settings and the source machine, a disk table is made from parsed disk
 * strings, and a package table is sorted by name. All of these go into one Hashtable that is
 * serialized into the response. The nested table models read the image object only when the table
 * machinery calls their ConvertToRows or ConvertToCell, and they take localized labels from the
 * page they keep a reference to.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Util;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using Resources;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_Action_BackupImageDetailAction : WebConsole.Dpm.Util.SSCPage
    {
        /// <summary>
        /// One static logger is shared by every request handled by this page class, including the
        /// nested table models, which log through it.
        /// </summary>
        private static log4net.ILog logger = Caltetix.Dpm.DpmLog.WebConsole;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}", Request["action"]);
            // Only the "show" action produces output. Any other value, including a missing
            // parameter, only logs a warning, so the response body stays empty.
            switch (Request["action"])
            {
                case "show":
                    PageInit();
                    break;
                default:
                    logger.WarnFormat("Request[\"action\"] is error.");
                    break;
            }
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// Order matters here: the image is fetched once and every table reads from that same
        /// object. The package view is sorted before it is saved and written, and since both calls
        /// receive the same object, both see the sorted rows. Each part is added to jsonData under
        /// a fixed key, and those keys are what the client reads.
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0}.PageInit", this.GetType().Name);
            //Create jsonData
            Hashtable jsonData = new Hashtable();

            // The id and name both come from the request and are passed through
            // GetStringByBase64Code before use. The "id" parameter is passed raw to GetNodepath,
            // together with the name for display.
            string imageid = DPMUtility.GetStringByBase64Code(Request["packageid"]);
            string imagename = DPMUtility.GetStringByBase64Code(Request["packagename"]);
            jsonData.Add("nodepath", DPMUtility.GetNodepath(Request["id"], imagename, "void(0)"));
            // The image is looked up through the API object tied to this session's SessionID,
            // asking for the Backup kind. The code does not check the result, and every later
            // builder dereferences it.
            IImageInfo image = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Package.GetImageDetail(imageid, ImageKind.Backup, false);

            SSCObjectTableView baseinfoTableView = InitBaseInfoTable(image);
            jsonData.Add("baseinformationtable", baseinfoTableView);

            SSCObjectTableView originalBaseinfoTableView = InitOriginBaseInfoTable(image);
            jsonData.Add("originBaseTable", originalBaseinfoTableView);

            // GetDiskData fills this list in place, one DiskInfo per BackupDiskInfo entry and in
            // the same order. The list is then turned into the disk table.
            List<DiskInfo> disklist = new List<DiskInfo>();
            GetDiskData(image, disklist);
            jsonData.Add("diskTable", CreateDiskTableView(disklist));

            jsonData.Add("packageCountCombBox", DPMUtility.CreateDisplayCountCombBox("packageCountCombBox"));
            // The row limit comes from the packageCountCombBox request value, read by
            // GetTableDisplayCount. The combo box itself is added to jsonData just before.
            SSCTableView tableView = InitPackageTable(image.BackupImage.PackageList, DPMUtility.GetTableDisplayCount(Request["packageCountCombBox"]));
            
            // Column 0 is the package-name column of PackageTableModel, so packages are listed by
            // name.
            tableView.tableModel.Sort(0/*Sort column index*/, true);
            jsonData.Add("packageTable", tableView);
            CommonUtility.SaveDetailTableView(tableView, "packageTable");
            Response.Write(JsonSerializer.Instance.ToJson(jsonData));

            logger.DebugFormat("Exit : {0}.PageInit", this.GetType().Name);
        }

        /// <summary>
        /// Get the value of Image_DiskInfo,remove "[",and transfer disk value and partition value to List
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private List<string> GetDiskAndPartition(string data)
        {
            // Splits on '[' and, when a second piece exists, drops its last character, which is
            // the closing bracket. For example, "1[2]" gives ["1","2"], and "1" gives ["1"]. Only
            // the second piece is trimmed, so with more '[' characters the later pieces keep their
            // brackets.
            string[] item = data.Split('[');
            if (item.Length > 1)
            {
                item[1] = item[1].Substring(0, item[1].Length - 1);
            }
            return item.ToList<string>();
        }

        /// <summary>
        /// Get data for disk table in GetData method 
        /// </summary>
        /// <param name="data"></param>
        private void GetDiskData(IImageInfo imageInfo,List<DiskInfo> data)
        {
            // Each entry is a disk number, with an optional bracketed partition part. With no
            // partition part, the disk number is also used as the partition number. For example,
            // "0" shows as disk 0 and partition 0.
            for (int i = 0; i < imageInfo.BackupImage.BackupDiskInfo.Count; i++)
            {
                DiskInfo diskInfo = new DiskInfo();

                List<string> disknum = GetDiskAndPartition(imageInfo.BackupImage.BackupDiskInfo[i]);
                if (disknum.Count == 1)
                {
                    diskInfo.DiskNum = disknum[0];
                    diskInfo.PartitionNum = disknum[0];
                }
                else if (disknum.Count > 1)
                {
                    diskInfo.DiskNum = disknum[0];
                    diskInfo.PartitionNum = disknum[1];
                }
                #region get backup process mode
                if (disknum.Count > 1)
                {
                    string[] ImageDiskInfo_a = disknum[1].Split(new char[] { '-' });
                    if (ImageDiskInfo_a[0].Equals("a", StringComparison.OrdinalIgnoreCase))
                    {
                        if (ImageDiskInfo_a[1].Equals("f", StringComparison.OrdinalIgnoreCase))
                        {
                            diskInfo.Fullsector = true;
                        }
                        else if (ImageDiskInfo_a[1].Equals("v", StringComparison.OrdinalIgnoreCase))
                        {
                            diskInfo.Fullsector = false;
                        }
                        else
                        {
                            diskInfo.Fullsector = false;
                        }
                    }
                }
                #endregion
                data.Add(diskInfo);
            }
        }

        /// <summary>
        /// Create table of disk information in base information
        /// </summary>
        /// <param name="diskNum"></param>
        /// <returns></returns>
        private SSCTableView CreateDiskTableView(List<DiskInfo> diskNum)
        {
            SSCTableView tableView = new SSCTableView();

            // The three columns match both the three header texts and the three keys in
            // DiskTableModel.tableColList, which turns a column index into a field.
            int tableColCount = 3;
            string[] header = { Messages.Text_DiskNumber,Messages.Text_PartitionNumber,Messages.Text_Processingmode };
            string[] headerWidth = { "30%", "20%", "10%", "10%" };
            DiskTableModel tableModel = new DiskTableModel(tableColCount);
            tableModel.SetObjects(diskNum.ToArray());
            tableModel.head = DPMUtility.CreateTableHeadRow(header, headerWidth);
            // The disk count is passed as the row limit, so the view is sized to hold every disk
            // row.
            tableView = DPMUtility.CreateSSCTableView(tableModel, diskNum.Count);
            return tableView;
        }

        /// <summary>
        /// Create base information table view
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        private SSCObjectTableView InitBaseInfoTable(IImageInfo image)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);
            // The model gets the page because its labels come from this page's local resources.
            // SetObject takes the image, and rows are produced later through ConvertToRows.
            BaseInfoTableModel baseinfoTableModel = new BaseInfoTableModel(this);
            baseinfoTableModel.SetObject(image);
            SSCObjectTableView baseinfoTableView = new SSCObjectTableView();
            baseinfoTableView.tableModel = baseinfoTableModel;
            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
            return baseinfoTableView;
        }

        /// <summary>
        /// Create Origin Client Information
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        private SSCObjectTableView InitOriginBaseInfoTable(IImageInfo image)
        {
            logger.DebugFormat("Enter : {0}.InitOriginBaseInfoTable", this.GetType().Name);
            // Same pattern as InitBaseInfoTable, but the model lists the machine the backup was
            // taken from.
            OriginBaseInfoTableModel baseinfoTableModel = new OriginBaseInfoTableModel(this);
            baseinfoTableModel.SetObject(image);

            SSCObjectTableView baseinfoTableView = new SSCObjectTableView();
            baseinfoTableView.tableModel = baseinfoTableModel;
            logger.DebugFormat("Exit : {0}.InitOriginBaseInfoTable", this.GetType().Name);
            return baseinfoTableView;
        }

        /// <summary>
        /// Create TableModel for OSList
        /// </summary>
        /// <returns></returns>
        private List<OSSummaryInfo> CreateOSList(PackageImageInfo package)
        {
            logger.DebugFormat("Enter : {0}.CreateOSlList", this.GetType().Name);
            List<OSSummaryInfo> list = new List<OSSummaryInfo>();
            if (package != null)
            {
                OsType[] allOsTypes = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).GetOS();
                LanguageType[] allLanguageTypes = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).GetLanguage();

                foreach (OsLanguage osLanguage in package.OSLanguages)
                {
                    OSSummaryInfo info = new OSSummaryInfo();
                    // Every OS is scanned without stopping early, so if several OSIDs match
                    // case-insensitively, the last match wins. If none match, OSName stays null.
                    foreach (OsType os in allOsTypes)
                    {
                        if (os.OSID.Equals(osLanguage.OSID, StringComparison.OrdinalIgnoreCase))
                        {
                            info.OSName = os.OSName;
                        }
                    }
                    // Language IDs are compared with plain Equals, unlike the case-insensitive OS
                    // comparison. With no match, Language stays null.
                    foreach (LanguageType lan in allLanguageTypes)
                    {
                        if (lan.LanguageID.Equals(osLanguage.LanguageID))
                        {
                            info.Language = lan.LanguageName;
                        }
                    }

                    list.Add(info);
                }
            }
            logger.DebugFormat("Exit : {0}.CreateOSlList", this.GetType().Name);
            return list;
        }

        /// <summary>
        /// Key-value table of the image's own settings. Each row pairs a localized label with a
        /// value read from the image or its BackupImage.
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            private SSCPage page;
            public BaseInfoTableModel(SSCPage page)
            {
                this.page = page;
            }
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                IImageInfo imageObj = obj as IImageInfo;
                // A missing image or an empty name stops the row build with
                // InternalOperationException.ArgumentError rather than producing a partial table.
                if (imageObj == null || String.IsNullOrEmpty(imageObj.Name))
                {
                    throw InternalOperationException.ArgumentError;
                }
                List<SSCTableRow> rows = new List<SSCTableRow>();

                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_ImageName"), imageObj.Name));
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_CreateTime"), imageObj.CreateDateTime));

                string compress = (string)page.GetLocalResourceObject("Text_NotCompress");
                if (imageObj.BackupImage.CompressFlag)
                {
                    compress = (string)page.GetLocalResourceObject("Text_Compress");
                }
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_CompressOrNot"), compress));

                // ImageType is shown as master for 1 and recovery for 2. Any other number falls
                // back to the unknown label.
                string imageType = (string)page.GetLocalResourceObject("Text_ImageUnknown");
                if (imageObj.BackupImage.ImageType == 1)
                {
                    imageType = (string)page.GetLocalResourceObject("Text_MasterImage");
                }
                else if (imageObj.BackupImage.ImageType == 2)
                {
                    imageType = (string)page.GetLocalResourceObject("Text_RecoveryImage");
                }
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_ImageType"), imageType));

                string needVerify = (string)page.GetLocalResourceObject("Text_NotSpecify");
                // Only VerifyKind.Verify counts as specified. Every other verify level shows the
                // not-specified label.
                if (imageObj.BackupImage.VerifyLevel.Equals(VerifyKind.Verify))
                {
                    needVerify = (string)page.GetLocalResourceObject("Text_Specify");
                }
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Verify"), needVerify));

                string ingnoreHidden = (string)page.GetLocalResourceObject("Text_NotIngnore");
                if (imageObj.BackupImage.IgnoreHideDiskFlag)
                {
                    ingnoreHidden = (string)page.GetLocalResourceObject("Text_Ingnore");
                }
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Hide"), ingnoreHidden));

                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_BackupTime"), imageObj.BackupImage.BackupTime));

                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_ImageSize"), imageObj.BackupImage.ImageFileSize));

                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Version"), imageObj.BackupImage.ServerVersion));

                return rows.ToArray();
            }
        }

        /// <summary>
        /// Key-value table of the source machine. IP and MAC lists can expand into several rows,
        /// where only the first row of each group carries the label and the rest have an empty key.
        /// </summary>
        private class OriginBaseInfoTableModel : SSCObjectTableModel
        {
            private SSCPage page;
            public OriginBaseInfoTableModel(SSCPage page)
            {
                this.page = page;
            }
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                IImageInfo imageObj = obj as IImageInfo;
                if (imageObj == null || String.IsNullOrEmpty(imageObj.Name))
                {
                    throw InternalOperationException.ArgumentError;
                }
                List<SSCTableRow> rows = new List<SSCTableRow>();

                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_MachineName, imageObj.BackupImage.ComputerName));
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Summary"), imageObj.Description));

                string[] ipValues = null;
                // The IP field is a comma-separated list. An empty or null value skips the split,
                // and a single row is written with the raw value.
                if (!string.IsNullOrEmpty(imageObj.BackupImage.IPAddress))
                {
                    ipValues = imageObj.BackupImage.IPAddress.Split(',');
                }

                if (ipValues == null)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_IPAddress, imageObj.BackupImage.IPAddress));
                }
                else
                {
                    // For "a,b,c" this gives three rows: the IP label with "a", then two rows with
                    // empty keys for "b" and "c".
                    for (int i = 0; i < ipValues.Length; ++i)
                    {
                        if (i == 0)
                        {
                            rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_IPAddress, ipValues[i]));
                        }
                        else
                        {
                            rows.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, ipValues[i]));
                        }
                    }
                }


                List<string> macAddressList = new List<string>();
                if (!string.IsNullOrEmpty(imageObj.BackupImage.MACAddress))
                {
                    string val = imageObj.BackupImage.MACAddress;
                    // MAC addresses arrive packed as fixed 18-character entries (17 + 1) with no
                    // separator. A 36-character value yields two entries. A length that is not a
                    // multiple of 18, such as 37, is logged as an error and leaves the list empty,
                    // so the blank value is shown instead.
                    int macLength = 17 + 1;
                    if ((val.Length % macLength) != 0)
                    {
                        logger.ErrorFormat("Invalid Mac Address: {0}", val);
                    }
                    else
                    {
                        for (int i = 0; i < val.Length / macLength; ++i)
                        {
                            macAddressList.Add(val.Substring(i * macLength, macLength));
                        }
                    }
                }

                // With no usable MAC entries, a single row shows the MAC label with the
                // blank-value text.
                if (macAddressList.Count <= 0)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_MACAddress, Messages.Text_BlankValue));
                }
                else
                {
                    List<SSCTableRow> macAddresRows = new List<SSCTableRow>(); //保存MAC
                    for (int i = 0; i < macAddressList.Count; ++i)
                    {
                        // MacAddressInfo parses each 18-character slice into a MacType and a
                        // MacValue. Login-type entries get "(*)" appended and move to the front,
                        // while the others keep their order behind them.
                        MacAddressInfo mac = new MacAddressInfo(macAddressList[i]);
                        if (mac.MacType == MacKind.Login)
                        {
                            macAddresRows.Insert(0, DPMUtility.CreateKeyValueTableRow(string.Empty, mac.MacValue + "(*)")); 
                        }
                        else
                        {
                            macAddresRows.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, mac.MacValue));
                        }
                    }
                    // The label is set only after ordering, so it sits on whichever row ended up
                    // first, which is the login MAC when there is one. The list cannot be empty
                    // here because this branch requires at least one entry.
                    macAddresRows[0].cells[0].text = Messages.Text_MACAddress;
                    rows.AddRange(macAddresRows);
                }

                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_UUID, imageObj.BackupImage.UUID));

                // The OS name and service pack are joined directly, with no separator added.
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_OSName"), imageObj.BackupImage.OSName + imageObj.BackupImage.SP));

                return rows.ToArray();
            }
        }

        /// <summary>
        /// Plain holder for one disk table row. Only DiskNum, PartitionNum and Fullsector are set
        /// by GetDiskData and read by DiskTableModel. Fullsector defaults to false.
        /// </summary>
        private class DiskInfo
        {
            private string disknum;
            public string DiskNum
            {
                get { return disknum; }
                set { disknum = value; }
            }
            private string partitionnum;
            public string PartitionNum
            {
                get { return partitionnum; }
                set { partitionnum = value; }
            }

            private string srcdisknum;
            public string Srcdisknum
            {
                get { return srcdisknum; }
                set { srcdisknum = value; }
            }

            private string srcpartitionnum;
            public string SrcPartitionNum
            {
                get { return srcpartitionnum; }
                set { srcpartitionnum = value; }
            }

            private string desdisknum;
            public string Desdisknum
            {
                get { return desdisknum; }
                set { desdisknum = value; }
            }

            private string despartitionnum;
            public string DesPartitionNum
            {
                get { return despartitionnum; }
                set { despartitionnum = value; }
            }

            private bool fullsector;
            public bool Fullsector
            {
                get { return fullsector; }
                set { fullsector = value; }
            }
        }
        /// <summary>
        /// Table model for the disk rows. The column index picks a key from tableColList, and the
        /// key picks which DiskInfo field becomes the cell text.
        /// </summary>
        private class DiskTableModel : SSCTableModel
        {
            private const string COL_DISK = "disk";
            private const string COL_PARTITION = "partiton";
            private const string COL_SRCDISK = "srcdisk";
            private const string COL_SRCPARTITION = "srcpartiton";
            private const string COL_DESCDISK = "desdisk";
            private const string COL_DESPARTITION = "despartiton";
            private const string COL_FULLSECTOR = "fullSETCOER";
            /// <summary>
            /// The order of this array sets the column order and must match the three header texts
            /// in CreateDiskTableView.
            /// </summary>
            private static string[] tableColList = { COL_DISK, COL_PARTITION, COL_FULLSECTOR };
            public DiskTableModel(int columnCount) : base(columnCount) { }
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                DiskInfo originInfo = obj as DiskInfo;
                string disk = tableColList[column];
                switch (disk)
                {
                    case COL_DISK:
                        cell = SSCTableCell.CreateTextCell(originInfo.DiskNum);
                        break;
                    case COL_PARTITION:
                        cell = SSCTableCell.CreateTextCell(originInfo.PartitionNum);
                        break;
                    // The full-sector text is shown only when Fullsector is true. Otherwise the
                    // valid-sector text is shown, which includes disks without an "a-" partition
                    // part.
                    case COL_FULLSECTOR:
                        string fullsector = Messages.Text_ValidSector;
                        if (originInfo.Fullsector == true)
                        {
                            fullsector = Messages.Text_FullSector;
                        }
                        cell = SSCTableCell.CreateTextCell(fullsector);
                        break;
                    // A key with no case leaves the empty cell created at the top of the method.
                    default:
                        logger.DebugFormat("Exit : {0}.ConvertToCell", this.GetType().Name);
                        break;
                }
                return cell;
            }
        }
        /// <summary>
        /// PackageTableModel
        /// </summary>
        public class PackageTableModel : SSCTableModel
        {
            private const string COL_PACKAGENAME = "PackageName";
            private const string COL_COMMENT = "Description";
            private const string COL_PACKAGETYPE = "Type";


            /// <summary>
            /// The column order here must match the three header texts in InitPackageTable. Column
            /// 0 is the name, and PageInit sorts on it.
            /// </summary>
            private static string[] tableColList = { COL_PACKAGENAME, COL_COMMENT, COL_PACKAGETYPE };

            public PackageTableModel()
                : base(3)
            {
            }
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                PackageImageInfo packInfo = obj as PackageImageInfo;
                string disk = tableColList[column];
                switch (disk)
                {
                    case COL_PACKAGENAME:
                        cell = DPMUtility.CreateTextSortCell(packInfo.PackageName, packInfo.PackageName);
                        break;
                    case COL_COMMENT:
                        cell = DPMUtility.CreateTextSortCell(packInfo.PackageDescription, packInfo.PackageDescription);
                        break;
                    case COL_PACKAGETYPE:
                        // The stored package type is turned into display text by
                        // ScenarioUtility.GetPackageType, and that text is used both for display
                        // and for sorting.
                        string type = ScenarioUtility.GetPackageType(packInfo.PackageType);
                        cell = DPMUtility.CreateTextSortCell(type, type);
                        break;
                }
                return cell;
            }
        }

        /// <summary>
        /// Holds one OS name and language pair as filled by CreateOSList. Either value stays null
        /// when no lookup matched.
        /// </summary>
        public class OSSummaryInfo
        {
            private string OSNameField;
            public string OSName
            {
                get { return OSNameField; }
                set { OSNameField = value; }
            }

            private string LanguageField;
            public string Language
            {
                get { return LanguageField; }
                set { LanguageField = value; }
            }
        }

        /// <summary>
        /// Create PackageTable View
        /// </summary>
        /// <param name="packageList"></param>
        /// <returns></returns>
        private SSCTableView InitPackageTable(IList<PackageImageInfo> packageList, int maxRow)
        {
            logger.DebugFormat("Enter : {0} :: InitPackageTable", this.GetType().Name);
            SSCTableView tableView = new SSCTableView();
            PackageTableModel tableModel = new PackageTableModel();
            tableModel.head = DPMUtility.CreateTableHeadRow(new string[] {
                                                                (string) GetLocalResourceObject("Text_PackageName"),
                                                                (string) GetLocalResourceObject("Text_Summary"),
                                                                (string) GetLocalResourceObject("Text_Type")});
            // The list is copied to an array for SetObjects. An empty package list gives a table
            // with only its header row.
            tableModel.SetObjects(packageList.ToArray());
            tableView = DPMUtility.CreateSSCTableView(tableModel, maxRow);
            logger.DebugFormat("Exit : {0} :: InitPackageTable", this.GetType().Name);
            return tableView;
        }
    }
}
