/*
 * Answers an AJAX request for the details of one backup image and writes the result as a single
 * JSON object. When the request's action is "show", it decodes the image id and name from the
 * query, fetches the image detail for the caller's session and builds the response from five
 * parts: a breadcrumb node path, two key/value tables, a row-count combo box and a package table.
 * The two nested object table models turn the image into localized label/value rows using the
 * page's local resources. The package table model maps each package to three text sort cells by
 * column index. The package view is sorted and stored through CommonUtility.SaveDetailTableView
 * before the JSON is written, and any other action only logs a warning and writes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Resources;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using WebConsole.Common;
using WebConsole.Common.Util;


namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_Action_BackupImageDetailAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// One static logger is shared by the page and its nested models, so the private models can
        /// log without holding a page reference.
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}", Request["action"]);

            // Only "show" is handled; any other value, including a missing one, returns early, so
            // the exit log line is skipped and the response body stays empty.
            string action = Request["action"];
            switch (action)
            {
                case "show":
                    PageInit();
                    break;
                default:
                    logger.WarnFormat("Request[\"action\"] is error.");
                    return;
            }

            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        private void PageInit()
        {
            logger.DebugFormat("Enter : {0}.PageInit", this.GetType().Name);

            Hashtable retType = new Hashtable();

            // The package id and name arrive Base64 encoded in the query and are decoded by
            // DPMUtility before use; the decoded name is also fed into the breadcrumb path below.
            string imageid = DPMUtility.GetStringByBase64Code(Request["packageid"]);
            string imageName = DPMUtility.GetStringByBase64Code(Request["packagename"]);
            retType.Add("nodepath", DPMUtility.GetNodepath(Request["id"], imageName, "void(0)")); // tree

            // The API object is looked up by session ID, so every call on this page works against
            // the caller's own session. The models read image.BackupImage without their own null
            // check.
            Caltetix.Dpm.Model.IImageInfo image = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).Package.GetImageDetail(imageid, Caltetix.Dpm.Model.ImageKind.BACKUP_IMAGE);
            
            // Building the table view hands the image to the model through SetObject; the model's
            // ConvertToRows throws ArgumentError for a null image or one whose Name is empty.
            SSCObjectTableView bTableView = InitBaseInfoTable(image);
            retType.Add("baseinformationtable", bTableView);

            SSCObjectTableView originTableView = InitOriginBaseInfoTable(image);
            retType.Add("originBaseTable", originTableView);

            // The combo box is given the same name as the request parameter read just below, so
            // the count a user picks comes back on the next request and sets the page size.
            retType.Add("packageCountCombBox", DPMUtility.CreateDisplayCountCombBox("packageCountCombBox")); // 下拉框

            SSCTableView pTableView = InitPackageTable(
                image.BackupImage.PackageList,
                DPMUtility.GetTableDisplayCount(Request["packageCountCombBox"]));

            // The table is sorted on column 0, the package name column, before it is stored or
            // serialized, so both hold the same row order.
            pTableView.tableModel.Sort(0, true); // 根据 column index 排序
            retType.Add("packageTable", pTableView);

            // The stored view is the one already sorted, which keeps the saved state in step with
            // what the client receives.
            CommonUtility.SaveDetailTableView(pTableView, "packageTable");

            // The Hashtable keys become the JSON property names the client side reads, so renaming
            // a key here changes the response contract.
            Response.Write(JsonSerializer.Instance.ToJson(retType));

            logger.DebugFormat("Exit : {0}.PageInit", this.GetType().Name);
        }

        private SSCObjectTableView InitBaseInfoTable(IImageInfo image)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);
            // The page is passed in so the model can resolve localized labels through the page's
            // GetLocalResourceObject when rows are built.
            BaseInfoTableModel model = new BaseInfoTableModel(this);
            model.SetObject(image);

            SSCObjectTableView view = new SSCObjectTableView();
            view.tableModel = model;

            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
            return view;
        }

        private SSCObjectTableView InitOriginBaseInfoTable(IImageInfo image)
        {
            logger.DebugFormat("Enter : {0}.InitOriginBaseInfoTable", this.GetType().Name);
            OriginBaseInfoTableModel model = new OriginBaseInfoTableModel(this);
            model.SetObject(image);

            SSCObjectTableView view = new SSCObjectTableView();
            view.tableModel = model;

            logger.DebugFormat("Exit : {0}.InitOriginBaseInfoTable", this.GetType().Name);
            return view;
        }

        /// <summary>
        /// Builds the image settings table: one label/value row per setting, with flags turned into
        /// localized yes/no style text.
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            private SSCPage page;
            
            public BaseInfoTableModel(SSCPage page){
                this.page = page;
            }
            
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                IImageInfo image = obj as IImageInfo;
                if (image == null || string.IsNullOrEmpty(image.Name))
                    throw InternalOperationException.ArgumentError;

                List<SSCTableRow> list = new List<SSCTableRow>();

                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_ImageName"), image.Name)); // 镜像名称
                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_CreateTime"), image.CreateDateTime)); // 创建时间
                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_DiskNO"), image.BackupImage.DiskNumber)); // 磁盘序号
                // A partition number of exactly "0" shows the localized "entire disk" text instead
                // of a number; for example "0" shows that text and "2" shows "2".
                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_ParNO"), "0".Equals(image.BackupImage.PartitionNumber) ? Resources.Messages.Text_SpecifyEntireDisk : image.BackupImage.PartitionNumber)); // 分区序号

                // The label defaults to the not-compressed text and is switched only when
                // CompressFlag is true.
                string compressOrNot = (string)page.GetLocalResourceObject("Text_NotCompress");
                if(image.BackupImage.CompressFlag)
                    compressOrNot = (string)page.GetLocalResourceObject("Text_Compress");
                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_CompressOrNot"), compressOrNot)); // 压缩与否

                string specifyOrNot = (string)page.GetLocalResourceObject("Text_NotSpecify");
                // Only VerifyKind.ON shows the "specify" text; every other verify level shows the
                // "not specify" text.
                if (image.BackupImage.VerifyLevel.Equals(VerifyKind.ON))
                    specifyOrNot = (string)page.GetLocalResourceObject("Text_Specify");
                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Verify"), specifyOrNot)); // 校验

                string ingnoreOrNot = (string)page.GetLocalResourceObject("Text_NotIngnore");
                if (image.BackupImage.IgnoreHideDiskFlag)
                    ingnoreOrNot = (string)page.GetLocalResourceObject("Text_Ingnore");
                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Hide"), ingnoreOrNot)); // 隐藏

                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_BackupTime"), image.BackupImage.BackupTime)); // 备份时间

                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_ImageSize"), image.BackupImage.ImageFileSize)); // 镜像大小

                // The full-sector row reuses the same Specify/NotSpecify resource strings as the
                // verify row.
                string sectorOrNot = (string)page.GetLocalResourceObject("Text_NotSpecify");
                if (image.BackupImage.FullSector)
                    sectorOrNot = (string)page.GetLocalResourceObject("Text_Specify");
                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Sector"), sectorOrNot)); // 扇区

                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Version"), image.BackupImage.ServerVersion)); // DeployManager版本号

                return list.ToArray();
            }
        }

        /// <summary>
        /// Builds the source machine table; multi-valued fields (IP and MAC) become several rows
        /// where only the first carries the label and the rest have an empty label.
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
                IImageInfo image = obj as IImageInfo;
                if (image == null || string.IsNullOrEmpty(image.Name))
                    throw InternalOperationException.ArgumentError;

                List<SSCTableRow> list = new List<SSCTableRow>();

                // Computer name, IP, MAC and UUID labels come from the global Messages resources;
                // summary and OS name come from the page's local resources.
                list.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ComputerName, image.BackupImage.ComputerName)); // 计算机名
                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Summary"), image.Description)); // 摘要

                string[] ipList = null;

                if (!string.IsNullOrEmpty(image.BackupImage.IPAddress))
                {
                    ipList = image.BackupImage.IPAddress.Split(',');
                }

                if (ipList == null)
                {
                    list.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, image.BackupImage.IPAddress)); // IP Address
                }
                else
                {
                    for (int i = 0; i < ipList.Length; i++)
                    {
                        if (i == 0)
                            list.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, ipList[i])); // IP Address
                        else
                            list.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, ipList[i])); // 补充行
                    }
                }

                // MAC 地址
                List<string> macAddrList = new List<string>();
                if (!string.IsNullOrEmpty(image.BackupImage.MACAddress))
                {
                    string macs = image.BackupImage.MACAddress;
                    // MACAddress is read as fixed-width records of macLen characters each. A
                    // 36-character value splits into two records at offsets 0 and 18. A length
                    // that is not a whole multiple is logged and produces no records, which falls
                    // through to the blank row below.
                    int macLen = 18;
                    if (0 != (macs.Length % macLen))
                    {
                        logger.ErrorFormat("Invalid Mac Address: {0}", macs);
                    }
                    else
                    {
                        for (int i = 0; i < macs.Length / macLen; i++)
                        {
                            macAddrList.Add(macs.Substring(i * macLen, macLen));
                        }
                    }
                }

                // With no records, from an empty field or a bad length, a single MAC row shows the
                // blank-value text.
                if (macAddrList.Count <= 0)
                {
                    list.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MACAddress, Resources.Messages.Text_BlankValue)); // 没有 mac 地址行
                }
                else
                {
                    List<SSCTableRow> macRows = new List<SSCTableRow>();
                    for (int i = 0; i < macAddrList.Count; i++)
                    {
                        // MacAddressInfo parses each record into its kind and display value.
                        MacAddressInfo mac = new MacAddressInfo(macAddrList[i]);
                        // An obtained MAC is moved to the front and marked with "(*)". For records
                        // A (other) then B (obtained), the rows are B(*), A. If several are
                        // obtained, the last one processed ends up first.
                        if (mac.MacType == MacKind.OBTAINED_MAC)
                        {
                            // 获取的 MAC 要放在第一行
                            macRows.Insert(0, DPMUtility.CreateKeyValueTableRow(string.Empty, mac.MacValue + "(*)")); // MAC 地址后添加 * 标示
                        }
                        else
                        {
                            macRows.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, mac.MacValue));
                        }
                    }

                    // The label is set only after ordering, so it lands on whichever row is first.
                    // macRows cannot be empty here because macAddrList has at least one record.
                    macRows[0].cells[0].text = Resources.Messages.Text_MACAddress; //MAC地址
                    list.AddRange(macRows);
                }

                list.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, image.BackupImage.UUID)); // UUID

                // OS name and service pack are joined with no separator, so any spacing must
                // already be part of the values.
                list.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_OSName"),// 操作系统
                    image.BackupImage.OSName + image.BackupImage.SP)); // OS版本号 + SP版本

                return list.ToArray();
            }

        }

        /// <summary>
        /// Plain holder pairing an OS display name with a language display name.
        /// </summary>
        public class OSSummaryInfo
        {
            private string OSNameField;
            private string LanguageField;

            public string OSName
            {
                get
                {
                    return OSNameField;
                }

                set
                {
                    OSNameField = value;
                }
            }

            public string Language
            {
                get
                {
                    return LanguageField;
                }

                set
                {
                    LanguageField = value;
                }
            }
        }


        /// <summary>
        /// Builds one OSSummaryInfo per OsLanguage of the package by scanning the full OS and
        /// language lists from the session's API. A null package yields an empty list.
        /// </summary>
        private List<OSSummaryInfo> CreateOSList(PackageImageInfo package)
        {
            logger.DebugFormat("Enter : {0}.CreateOSlList", this.GetType().Name);
            List<OSSummaryInfo> listOSVersion = new List<OSSummaryInfo>();

            if (package != null)
            {
                OsType[] OSList = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).GetOS();
                LanguageType[] LanguageList = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).GetLanguage();
                foreach (OsLanguage osLanage in package.OSLanguages)
                {
                    OSSummaryInfo os = new OSSummaryInfo();

                    foreach (OsType osType in OSList)
                    {
                        // OS ids match case-insensitively; if no OS matches, OSName stays null,
                        // and if several match, the last one wins.
                        if (osType.OSID.Equals(osLanage.OSID, StringComparison.OrdinalIgnoreCase))
                        {
                            os.OSName = osType.OSName;
                        }
                    }
                    foreach (LanguageType langType in LanguageList)
                    {
                        // Language ids use the default Equals, so the match is case-sensitive for
                        // strings, unlike the OS match above.
                        if (langType.LanguageID.Equals(osLanage.LanguageID))
                        {
                            os.Language = langType.LanguageName;
                        }
                    }
                    listOSVersion.Add(os);
                }
            }
            logger.DebugFormat("Exit : {0}.CreateOSlList", this.GetType().Name);
            return listOSVersion;
        }

        #region init package table
        /// <summary>
        /// Creates the package table; maxRow is the page size taken from the combo box value.
        /// </summary>
        private SSCTableView InitPackageTable(IList<PackageImageInfo> packageList, int maxRow)
        {
            logger.DebugFormat("Enter : {0} :: InitPackageTable", this.GetType().Name);

            SSCTableView pTableView = new SSCTableView();

            // 构建 Package TableModel
            PackageTableModel pTableModel = new PackageTableModel();
            // The header titles must stay in the same order as PackageTableModel's tableColList,
            // because cells are chosen by column index.
            pTableModel.head = DPMUtility.CreateTableHeadRow(new string[]{ (string)GetLocalResourceObject("Text_PackageName"), (string)GetLocalResourceObject("Text_Summary"),(string)GetLocalResourceObject("Text_Type") });
            pTableModel.SetObjects(packageList.ToArray());

            // The view created above is replaced here by the one DPMUtility builds from the model
            // and maxRow.
            pTableView = DPMUtility.CreateSSCTableView(pTableModel, maxRow);

            logger.DebugFormat("Exit : {0} :: InitPackageTable", this.GetType().Name);

            return pTableView;
        }

        public class PackageTableModel : SSCTableModel
        {
            /// <summary>
            /// Maps a column index to its key: 0 is the package name, 1 the description and 2 the
            /// type. An index outside 0–2 throws IndexOutOfRangeException.
            /// </summary>
            private static string[] tableColList = { "PackageName", "Description", "Type" };
            private const string COL_PACKAGENAME = "PackageName";
            private const string COL_COMMENT = "Description";
            private const string COL_PACKAGETYPE = "Type";

            /// <summary>
            /// The base constructor receives the column count, which must match the three entries
            /// of tableColList.
            /// </summary>
            public PackageTableModel()
                : base(3)
            {
            }

            public override SSCTableCell ConvertToCell(Object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                PackageImageInfo package = obj as PackageImageInfo;
                string key = tableColList[column];
                switch (key)
                {
                    case COL_PACKAGENAME:
                        // Display text and sort key are the same value, so the column sorts by the
                        // shown text.
                        cell = DPMUtility.CreateTextSortCell(package.PackageName, package.PackageName);
                        break;
                    case COL_COMMENT:
                        cell = DPMUtility.CreateTextSortCell(package.PackageDescription, package.PackageDescription);
                        break;
                    case COL_PACKAGETYPE:
                        // The package type is converted to display text by ScenarioUtility, and
                        // that text is also the sort key, so the column sorts by the localized
                        // label rather than the raw type value.
                        string type = ScenarioUtility.GetPackageType(package.PackageType);
                        cell = DPMUtility.CreateTextSortCell(type, type);
                        break;
                }
                return cell;
            }
        }

        #endregion

    }
}
