/*
 * Answers the package image detail request. For action "show" it decodes the Base64 package id,
 * fetches that image from the session's API as an EfwPackage, and writes one JSON object holding
 * the path bar, a key-value summary table, an OS and language table and, when present, two lists
 * of display names split from '#'-separated fields. Summary rows come from BaseInfoTableModel,
 * which reads this page's local resources through the page it is given. OS rows come from
 * CreateOSList, which turns codes into names, and OSTableModel, which makes two cells per row. Any
 * other action is only logged.
 */
using System;
using System.Collections.Generic;

using Resources;
using WebConsole.Dpm.Util;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using WebConsole.Common.Serialize;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>パッケージイメージ詳細の処理を行います。</summary>
    public partial class Resource_View_Action_PackageImageDetailAction : SSCPage
    {
        #region log
        private static log4net.ILog logger = DpmLog.WebConsole;
        #endregion log

        /// <summary>
        /// ページの基幹処理を行います。
        /// </summary>
        /// <param name="sender">イベントソース。</param>
        /// <param name="e">Pageイベント情報。</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}", Request["action"]);
            // Actionタグに応じた処理を行います。
            switch (Request["action"])
            {
                case "show":
                    // 初期表示
                    PageInit();
                    break;
                // Any other or missing action logs a warning and returns before the exit log line,
                // leaving the response body empty.
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    return;
            }
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// ページの初期表示を行います。
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0}.PageInit", this.GetType().Name);

            System.Collections.Hashtable serializerData = new System.Collections.Hashtable();

            string strpackageid = Request["packageid"];
            // The package id arrives Base64-encoded in "packageid" and is decoded before it is
            // used for the path bar and the lookup.
            string packageid = DPMUtility.GetStringByBase64Code(strpackageid);

            // パスバー表示
            serializerData.Add("nodepath",
                DPMUtility.GetNodepath(Request["id"], packageid, "void(0)"));

            // The image is fetched as ImageKind.EfwPackage; the summary, the OS list and both
            // display-name lists below read from image.PackageImage.
            IImageInfo image = DpmAPIManager.GetAPI(base.Session.SessionID).Package.GetImageDetail(packageid, ImageKind.EfwPackage);

            // Summary情報表示
            SSCObjectTableView baseInfoTable = InitBaseInfoTable(image);
            serializerData.Add("baseinformationtable", baseInfoTable);

            // OS情報表示
            System.Collections.Generic.List<OSSummaryInfo> summaryInfo = CreateOSList(image.PackageImage);
            SSCTableView osTable = InitOSTable(summaryInfo);
            serializerData.Add("osTable", osTable);

            // 基本情報
            if (!string.IsNullOrEmpty(image.PackageImage.BaseOnSp))
            {
                // The field holds names separated by '#', each replaced in place by its display
                // name, so "A#B" yields two entries; "basictable" is added only when the field is
                // non-empty.
                string[] spinfo = CommonUtility.StringSplit( image.PackageImage.BaseOnSp, '#');
                for (int i = 0; i < spinfo.Length; i++)
                {
                    spinfo[i] = DPMUtility.GetSPDisplayName(spinfo[i]);
                }

                serializerData.Add("basictable", ComputerUtility.InfoTable(spinfo));
            }
            // 適用先情報
            if (!string.IsNullOrEmpty(image.PackageImage.FixInSP))
            {
                // FixInSP gets the same splitting and mapping, and "fixtable" is likewise added
                // only when that field is non-empty.
                string[] spinfo = CommonUtility.StringSplit(image.PackageImage.FixInSP, '#');
                for (int i = 0; i < spinfo.Length; i++)
                {
                    spinfo[i] = DPMUtility.GetSPDisplayName(spinfo[i]);
                }

                serializerData.Add("fixtable", ComputerUtility.InfoTable(spinfo));
            }

            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat("Exit : {0}.PageInit", this.GetType().Name);
        }

        /// <summary>
        /// 基本情報テーブルビューを作成して返します。
        /// </summary>
        /// <param name="image">管理対象情報。</param>
        /// <returns>基本情報テーブルビュー。</returns>
        private SSCObjectTableView InitBaseInfoTable(IImageInfo image)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);
            // The page is handed to the model so that ConvertToRows can read this page's local
            // resource strings.
            BaseInfoTableModel model = new BaseInfoTableModel(this);
            model.SetObject(image);
            SSCObjectTableView tableView = new SSCObjectTableView();
            tableView.tableModel = model;

            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
            return tableView;
        }

        /// <summary>
        /// Holds one row of the OS table; either name stays null when CreateOSList finds no
        /// matching entry.
        /// </summary>
        public class OSSummaryInfo
        {
            private string OSNameField;
            private string LanguageField;

            public string OSName
            {
                get { return this.OSNameField; }
                set { this.OSNameField = value; }
            }
            public string Language
            {
                get { return this.LanguageField; }
                set { this.LanguageField = value; }
            }
        }

        private System.Collections.Generic.List<OSSummaryInfo> CreateOSList(Caltetix.Dpm.Model.PackageImageInfo package)
        {
            logger.DebugFormat("Enter : {0}.CreateOSlList", this.GetType().Name);

            // A null package gives an empty list, and so an OS table without rows.
            System.Collections.Generic.List<OSSummaryInfo> OSList = new System.Collections.Generic.List<OSSummaryInfo>();
            if (package != null)
            {
                //OS種別コードをOS種別名称へ変換する。
                Caltetix.Dpm.Model.OsType[] OSInstances = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).GetOS();

                //言語ID(コード)を言語名称へ変換する。
                Caltetix.Dpm.Model.LanguageType[] languageList = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).GetLanguage();

                // Both lookup lists are fetched once before the loop; each OS and language pair
                // then scans them in full with no early exit, so when several entries match, the
                // last one wins.
                foreach (OsLanguage item in package.OSLanguages)
                {
                    OSSummaryInfo info = new OSSummaryInfo();

                    foreach (OsType ositem in OSInstances)
                    {
                        // OS ids are compared ordinally and case-insensitively, while language ids
                        // use plain Equals.
                        if (ositem.OSID.Equals(item.OSID, System.StringComparison.OrdinalIgnoreCase))
                        {
                            info.OSName = ositem.OSName;
                        }
                    }

                    foreach (LanguageType langitem in languageList)
                    {
                        if (langitem.LanguageID.Equals(item.LanguageID))
                        {
                            info.Language = langitem.LanguageName;
                        }
                    }
                    OSList.Add(info);
                }
            }

            logger.DebugFormat("Exit : {0}.CreateOSlList", this.GetType().Name);
            return OSList;
        }
        private SSCTableView InitOSTable(System.Collections.Generic.List<OSSummaryInfo> summaryInfo)
        {
            logger.DebugFormat("Enter : {0} :: InitOSTable", this.GetType().Name);

            SSCTableView table = new SSCTableView();
            OSTableModel model = new OSTableModel();
            // The two headers come from this page's local resources and line up with
            // OSTableModel's columns, OS name then language.
            model.head = DPMUtility.CreateTableHeadRow(
                new string[]{
                    (string)GetLocalResourceObject("Text_OSName"),
                    (string)GetLocalResourceObject("Text_Language")});

            model.SetObjects(summaryInfo.ToArray());
            // The table is built from the model alone, with no page size, page number or total
            // passed.
            table = CommonUtility.CreateSSCTableView(model);

            logger.DebugFormat("Exit : {0} :: InitOSTable", this.GetType().Name);
            return table;
        }

        #region SSCObjectTableView自作モデルクラス

        /// <summary>メモリテーブルの自作モデルです。自作要素はSSCTableModelとしてセットされます。</summary>
        public class OSTableModel : SSCTableModel
        {
            private const string COL_OSNAME = "OSName";
            private const string COL_LANGUAGE = "Language";

            /// <summary>テーブルで扱う列名のリスト</summary>
            private static string[] tableColList = new string[]{
                COL_OSNAME, COL_LANGUAGE
            };

            /// <summary>
            /// テーブルで扱う列数を指定して、モデルを初期化します。
            /// </summary>
            public OSTableModel() : base(2) {}

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                OSSummaryInfo info = obj as OSSummaryInfo;
                // The column index is first mapped to a name through tableColList, 0 to OSName and
                // 1 to Language; an index of 2 or more throws IndexOutOfRangeException.
                string tableCol = tableColList[column];
                switch (tableCol)
                {
                    case COL_OSNAME:
                        cell = SSCTableCell.CreateTextCell(info.OSName);
                        break;
                    case COL_LANGUAGE:
                        cell = SSCTableCell.CreateTextCell(info.Language);
                        break;
                }

                return cell;
            }
        }

        /// <summary>パッケージイメージの、基本情報テーブル用モデルクラスです。</summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            private SSCPage page;
            /// <summary>
            /// テーブル情報を初期化します。
            /// </summary>
            public BaseInfoTableModel(SSCPage page) : base() {
                this.page = page;
            }

            /// <summary>
            /// オブジェクトからオブジェクトテーブルの行情報を作成します。
            /// </summary>
            /// <param name="obj">オブジェクト。</param>
            /// <returns>オブジェクトテーブルの行情報。</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                IImageInfo image = obj as IImageInfo;
                // A missing image or an empty Name counts as invalid and throws
                // InternalOperationException.ArgumentError instead of building rows.
                if (image==null || string.IsNullOrEmpty(image.Name))
                {//異常な値
                    throw InternalOperationException.ArgumentError;
                }
                // Eight key-value rows in fixed order: package name, description, type via
                // ScenarioUtility.GetPackageType, release date, QNumber, major and minor version,
                // display name; every label but the release date comes from the page's local
                // resources.
                return new List<SSCTableRow> { 
                    DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_PackageName"), image.PackageImage.PackageName),
                    DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Summary"), image.PackageImage.PackageDescription),
                    DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Type"), ScenarioUtility.GetPackageType(image.PackageImage.PackageType)),
            
                    DPMUtility.CreateKeyValueTableRow(Messages.Text_ReleaseDate,image.PackageImage.PackageCreateDateTime),
                    DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_MS"), image.PackageImage.QNumber),
                    DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Major"), image.PackageImage.MajorVersion),
                    DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_Minor"), image.PackageImage.MinorVersion),
                    DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObject("Text_AppName"), image.PackageImage.DisplayName)
                }.ToArray();
            }
        }
        #endregion SSCObjectTableView自作モデルクラス
    }
}
