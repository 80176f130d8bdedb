/*
 * Answers a request whose action parameter is show by looking up one package image through the
 * session's API object and writing a single JSON object to the response. PageInit drives the work:
 * it decodes the package id, fetches the image once, and hands it to helpers. Those helpers build
 * a key/value base information table, an operating system and language table, and lists of base
 * and fixing service pack names. Each result goes into one Hashtable under a fixed key, and the
 * table is serialized only after every part is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Util;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using log4net;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_Action_PackageImageDetailAction : SSCPage
    {
        /// <summary>
        /// Shared by all requests to this page; here it is used only for entry, exit and warning
        /// traces.
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// 獲取Web.config中<profile>中的值，如Profile.ResourceSearchDays
        /// </summary>
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        /// <summary>
        /// 獲取Gobal.asax中<Application_Start>中的值，如ApplicationInstance.APPSTATE_DAYS
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}", Request["action"]);
            string action = Request["action"];
            // Any action other than show only logs a warning, so this page writes nothing to the
            // response for it.
            switch (action)
            {
                case "show":
                    PageInit();
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        private void PageInit()
        {
            logger.DebugFormat("Enter : {0}.PageInit", this.GetType().Name);
            Hashtable hashtable = new Hashtable();
            // The package id arrives encoded and is turned back into a plain string through
            // GetStringByBase64Code before it is used for the node path and the image lookup.
            string packageid = DPMUtility.GetStringByBase64Code(Request["packageid"]);
            hashtable.Add("nodepath", DPMUtility.GetNodepath(Request["id"], packageid, "void(0)"));
            // The image is fetched once and then shared by the base table, the OS list and both
            // service pack lists, so all parts of the reply describe the same fetched object.
            IImageInfo image = DpmAPIManager.GetAPI(Session.SessionID).Package.GetImageDetail(packageid, ImageKind.PackageImage, false);
            SSCObjectTableView baseInfoTableView = InitBaseInfoTable(image);
            hashtable.Add("baseinformationtable", baseInfoTableView);

            List<OSSummaryInfo> OSSummaryTable = CreateOSList(image.PackageImage);
            SSCTableView OSTableView = InitOSTable(OSSummaryTable);
            hashtable.Add("osTable", OSTableView);

            //div detail information
            if (!String.IsNullOrEmpty(image.PackageImage.BaseOnSp))
            {
                // The stored value holds several service pack ids joined by '#'. For example,
                // "A#B" splits into two entries, and each is replaced in place by its display name
                // before the list becomes a table. The basictable key is left out entirely when
                // the value is null or empty, so the client must treat it as optional.
                string[] basiclist = CommonUtility.StringSplit(image.PackageImage.BaseOnSp, '#');
                for (int i = 0; i < basiclist.Length; i++)
                {
                    basiclist[i] = DPMUtility.GetSPDisplayName(basiclist[i]);
                }
                hashtable.Add("basictable", ComputerUtility.InfoTable(basiclist));
            }

            // Handled the same way as the base list; the fixtable key is likewise absent when
            // FixInSP is null or empty.
            if (!String.IsNullOrEmpty(image.PackageImage.FixInSP))
            {
                string[] fixlist = CommonUtility.StringSplit(image.PackageImage.FixInSP, '#');
                for (int i = 0; i < fixlist.Length; i++)
                {
                    fixlist[i] = DPMUtility.GetSPDisplayName(fixlist[i]);
                }
                hashtable.Add("fixtable", ComputerUtility.InfoTable(fixlist));
            }

            // Serialization happens last so the JSON holds every key added above: nodepath,
            // baseinformationtable and osTable, plus the two optional service pack tables.
            Response.Write(JsonSerializer.Instance.ToJson(hashtable));

            logger.DebugFormat("Exit : {0}.PageInit", this.GetType().Name);
        }

        /// <summary>
        /// init base information table
        /// </summary>
        /// <param name="image">ImageInfo</param>
        /// <returns>TableView</returns>
        private SSCObjectTableView InitBaseInfoTable(IImageInfo image)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);
            // The model is given the page because its row labels come from this page's local
            // resources.
            BaseInfoTableModel model = new BaseInfoTableModel(this);
            model.SetObject(image);
            SSCObjectTableView objView = new SSCObjectTableView();
            objView.tableModel = model;
            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
            return objView;
        }

        /// <summary>
        /// Holds the display names resolved for one OS and language pair of the package; either may
        /// be null when no lookup entry matched.
        /// </summary>
        public class OSSummaryInfo
        {
            private string OSNameField;

            private string LanguageField;

            public string OSName
            {
                get
                {
                    return this.OSNameField;
                }
                set
                {
                    this.OSNameField = value;
                }
            }

            public string Language
            {
                get
                {
                    return this.LanguageField;
                }
                set
                {
                    this.LanguageField = value;
                }
            }
        }
        /// <summary>
        /// Turns one IImageInfo into key/value rows in a fixed display order: name, summary, type,
        /// release date, article number, major and minor version, then optionally the application
        /// name.
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            private SSCPage page;
            public BaseInfoTableModel(SSCPage page)
            {
                this.page = page;
            }
            public override SSCTableRow[] ConvertToRows(Object obj)
            {
                IImageInfo image = obj as IImageInfo;
                // Rejects a missing image, or one without a name, by throwing, so no partial table
                // is built.
                if (image == null || String.IsNullOrEmpty(image.Name))
                {
                    throw InternalOperationException.ArgumentError;
                }
                List<SSCTableRow> rows = new List<SSCTableRow>();
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_PackageName"), image.PackageImage.PackageName));
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Summary"), image.PackageImage.PackageDescription));
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Type"), ScenarioUtility.GetPackageType(image.PackageImage.PackageType)));
                // This label is read from the global Messages resource, unlike the other labels,
                // which come from the page's local resources.
                rows.Add(DPMUtility.CreateKeyValueTableRow(global::Resources.Messages.Text_ReleaseDate, image.PackageImage.PackageCreateDateTime));
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_MS"), image.PackageImage.QNumber));

                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Major"), image.PackageImage.MajorVersion));
                rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Minor"), image.PackageImage.MinorVersion));

                // The application name row is added only when IsDraviriaEdtion returns false, so
                // that edition gets seven rows instead of eight.
                if (!ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_AppName"), image.PackageImage.DisplayName));
                }
                return rows.ToArray();
            }
        }

        private List<OSSummaryInfo> CreateOSList(PackageImageInfo package)
        {
            logger.DebugFormat("Enter : {0}.CreateOSlList", this.GetType().Name);
            List<OSSummaryInfo> result = new List<OSSummaryInfo>();
            // A null package yields an empty list and skips both lookups.
            if (package != null)
            {
                // The full OS and language lists are fetched once per call and then scanned for
                // every entry of the package.
                OsType[] oslist = DpmAPIManager.GetAPI(Session.SessionID).GetOS();
                LanguageType[] langlist = DpmAPIManager.GetAPI(Session.SessionID).GetLanguage();
                foreach (OsLanguage key in package.OSLanguages)
                {
                    OSSummaryInfo osInfo = new OSSummaryInfo();
                    // OS ids are compared ignoring case. The scan does not stop at the first
                    // match, so if several entries share the id the last one wins; with no match,
                    // OSName stays null.
                    foreach (OsType os in oslist)
                    {
                        if (os.OSID.Equals(key.OSID, System.StringComparison.OrdinalIgnoreCase))
                        {
                            osInfo.OSName = os.OSName;
                        }
                    }
                    foreach (LanguageType lang in langlist)
                    {
                        // Language ids are compared with Equals, without the case-insensitive
                        // option used for OS ids; an unmatched id leaves Language null.
                        if (lang.LanguageID.Equals(key.LanguageID))
                        {
                            osInfo.Language = lang.LanguageName;
                        }
                    }
                    result.Add(osInfo);
                }
            }
            logger.DebugFormat("Exit : {0}.CreateOSlList", this.GetType().Name);
            return result;
        }

        /// <summary>
        /// init OS table
        /// </summary>
        /// <param name="summaryInfo">OS list of package</param>
        /// <returns>TableView</returns>
        private SSCTableView InitOSTable(List<OSSummaryInfo> summaryInfo)
        {
            logger.DebugFormat("Enter : {0} :: InitOSTable", this.GetType().Name);
            SSCTableView tableView = new SSCTableView();
            OSTableModel model = new OSTableModel();
            // The header labels must stay in the same order as the model's columns, OSName then
            // Language.
            model.head = DPMUtility.CreateTableHeadRow(new string[] { (string)GetLocalResourceObject("Text_OSName"), (string)GetLocalResourceObject("Text_Language") });
            model.SetObjects(summaryInfo.ToArray());
            tableView = CommonUtility.CreateSSCTableView(model);
            logger.DebugFormat("Exit : {0} :: InitOSTable", this.GetType().Name);
            return tableView;
        }

        public class OSTableModel : SSCTableModel
        {
            /// <summary>
            /// Maps a column index to its column name: 0 is OSName and 1 is Language. Its length
            /// matches the 2 passed to the base constructor.
            /// </summary>
            static String[] tableColList = new String[] {COL_OSNAME,COL_LANGUAGE};
            private const String COL_OSNAME = "OSName";
            private const String COL_LANGUAGE = "Language";
            public OSTableModel() : base(2)
            {
            }

            public override SSCTableCell ConvertToCell(Object obj, Int32 column)
            {
                // Starts as an empty cell, which is returned unchanged if the column name matches
                // no case.
                SSCTableCell result = new SSCTableCell();
                OSSummaryInfo info = obj as OSSummaryInfo;
                String colname = tableColList[column];

                switch (colname)
                {
                    case COL_OSNAME:
                        result = SSCTableCell.CreateTextCell(info.OSName);
                        break;
                    case COL_LANGUAGE:
                        result = SSCTableCell.CreateTextCell(info.Language);
                        break;
                }
                return result;
            }
        }
    }
}
