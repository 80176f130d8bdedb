/*
 * Serves the package-list screen's Ajax requests: it reads the "action" parameter, builds or
 * restores a PackageSearchConditions object kept in session, asks the DPM API for matching images,
 * and writes a JSON hashtable containing a paged, sorted table (plus combo boxes and menu on
 * "show"). The private PackageListTableModel turns each IImageInfo into cells, linking backup
 * images and application packages to their detail or install-status views. A paging/sorting
 * delegate registered during "show" rebuilds the session conditions with new table parameters and
 * returns the table view saved under the same id at the end of each request. The search filters
 * therefore live only in session between requests, and paging state travels inside them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.SessionState;
using log4net;
using WebConsole.Dpm.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;


namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_Action_PackageListAction : SSCPage, IRequiresSessionState
    {
        /// <summary>
        /// ロガーの取得
        /// </summary>
        private static readonly ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// テーブルビューID
        /// </summary>
        private const string tableViewId = "packagelisttable";

        /// <summary>
        /// リクエストのパラメータ文字列
        /// </summary>
        public const string Param_Packageid = "packageid";

        /// <summary>
        /// リクエストのパラメータ文字列
        /// </summary>
        public const string Param_PackageName = "packagename";

        /// <summary>
        /// ページのロード
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load runs one of three actions ("show", "RefreshList", "refresh"); any other
            // value is logged and the method returns before anything is written to the response.
            // Every accepted action ends with the same three steps: add the table to the result,
            // save it for later paging, and serialise the result to JSON.
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}", Request["action"]);

            // Collects everything returned to the client; the keys differ by action, since only
            // "show" adds nodepath, combo boxes, menu and date fields, while all actions add the
            // table under the tableViewId key.
            Hashtable result = new Hashtable();

            PackageSearchConditions conditions=null;
            TableParameters tableParameters = null;
            IList<IImageInfo> imageList=null;

            SSCTableView tableView = null;
            switch (Request["action"])
            {
                case "show":
                    // The saved conditions are restored only when all three hold: the cookie
                    // exists, its value is exactly "packagelist", and the session entry really is
                    // a PackageSearchConditions. Otherwise the request's filter fields start a
                    // fresh search.
                    if (Request.Cookies["cookie_savepagestatus"] != null && "packagelist".Equals(Request.Cookies["cookie_savepagestatus"].Value) && Session["PackageListAction_SearchConditions"] is PackageSearchConditions)
                    {
                        //ページストセーブの場合
                        conditions = Session["PackageListAction_SearchConditions"] as PackageSearchConditions;
                        // Restoring takes the paging and sorting stored inside the conditions,
                        // which UpdateTableParametersDelegate replaces whenever the user pages or
                        // sorts, so the table reopens on the same page and order.
                        tableParameters = conditions.TableParameters;
                    }
                    else
                    {
                        //ページストセーブでない場合
                        tableParameters = new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
                        // The argument order in TableParameters matches the delegate's (id,
                        // maxRows, currentPage, sortColumn, isAsc): default row count, page 1,
                        // sort column 0, ascending. Empty request fields leave the corresponding
                        // filters at their defaults.
                        conditions = new PackageSearchConditions(Request["imageTypeSelect"], Request["packageDisplayOSSelect"], Request["packageDisplayTypeSelect"], Request["Search_DateStartDate"], Request["Search_DateEndDate"], Request["computername"],tableParameters);
                        // Stored immediately so that the paging delegate and later "refresh"
                        // requests search with the same filters.
                        Session["PackageListAction_SearchConditions"] = conditions;
                    }

                    // paceName is assigned here but never read afterwards in this method.
                    string paceName = Resources.Message.DPM.Global.Title_PackageList;
                    String nodepath = DPMUtility.GetNodepath(Request["id"]);
                    result.Add("nodepath", nodepath);
                    result.Add("packageDisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("packageDisplayCountCombBox", tableParameters.MaxRows));
                    // The OS choices come from the API for this session; the item whose OSID
                    // equals the stored OsID is marked selected.
                    result.Add("packageDisplayOSCombBox", CreateOSSelectCombBox("packageDisplayOSSelect", DpmAPIManager.GetAPI(Session.SessionID).GetOS(), conditions.OsID));
                    // The selected value is the PackageKind as an integer string, which is the
                    // same format GetPackageTypeValues produces, so the current filter is found in
                    // the list.
                    result.Add("packageDisplayTypeCombBox", CommonUtility.CreateActionCombBox("packageDisplayTypeSelect", GetPackageTypeArray(), GetPackageTypeValues(), ((int)conditions.PackageKind).ToString()));
                    // Same pattern for image types: the names and values arrays are aligned by
                    // index, and the current ImageKind is selected through its integer string.
                    result.Add("imageTypeCombBox", CommonUtility.CreateActionCombBox("imageTypeSelect", GetImageTypeArray(), GetImageTypeValues(), ((int)conditions.ImageKind).ToString()));

                    // All five filters plus the computer name go to the API; paging is not part of
                    // this call, as the full result is sorted and sliced later in
                    // InitPackageListTable.
                    imageList = DpmAPIManager.GetAPI(Session.SessionID).Package.GetImageList(
                        conditions.ImageKind, //imageKind
                        conditions.OsID,  // osID
                        conditions.PackageKind,  // packageKind
                        conditions.StartDate, 
                        conditions.EndDate,
                        conditions.ComputerName);
                    //メニュー作成
                    SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "PackageList", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    // The menu is built from configuration according to the current license value,
                    // so its items can differ between installations.
                    result.Add("ConfigurationMenu", configurationMenu);

                    // ページストセーブorSSCTableView再取得用デリゲートを登録
                    SSCPage.TableMultiPageSortDelegate handler = new SSCPage.TableMultiPageSortDelegate(UpdateTableParametersDelegate);
                    // Registers the delegate only on "show"; the later "RefreshList" and "refresh"
                    // actions rely on the handler kept under tableViewId from that earlier
                    // request.
                    DPMUtility.SaveTableViewHandler(tableViewId, handler, null);

                    // Builds the table with either the restored or the default table parameters,
                    // so a restored state opens on its saved page and sort order.
                    tableView = InitPackageListTable(imageList, tableParameters);

                    // The dates and computer name are echoed back as stored in the conditions, so
                    // restored filters also refill the form fields.
                    result.Add("startdate", conditions.StartDate);
                    result.Add("enddate", conditions.EndDate);
                    result.Add("computername", conditions.ComputerName);
                    break;
                // "RefreshList" always starts a new search from the request's form fields and
                // discards any saved paging, replacing the session conditions.
                case "RefreshList":
                    //ページストセーブrefreshボタンの場合

                    tableParameters = new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
                    // Same construction as the non-restored "show" path, reading the same request
                    // field names.
                    conditions = new PackageSearchConditions(Request["imageTypeSelect"], Request["packageDisplayOSSelect"], Request["packageDisplayTypeSelect"], Request["Search_DateStartDate"], Request["Search_DateEndDate"], Request["computername"], tableParameters);
                    Session["PackageListAction_SearchConditions"] = conditions;

                    //検索
                    imageList = DpmAPIManager.GetAPI(Session.SessionID).Package.GetImageList(
                        conditions.ImageKind, //imageKind
                        conditions.OsID,  // osID
                        conditions.PackageKind,  // packageKind
                        conditions.StartDate,
                        conditions.EndDate,
                        conditions.ComputerName);
                    // Built with default parameters, so the result is sorted on column 0 ascending
                    // and cut to the default row count.
                    tableView = InitPackageListTable(imageList, tableParameters);
                    // Forces the first page after a new search.
                    tableView.currentPage = 1;

                    break;
                // "refresh" repeats the stored search with the stored filters but with freshly
                // built default table parameters (page 1, column 0, ascending), not the table
                // parameters inside the stored conditions.
                case "refresh":
                    //ページストセーブrefreshの場合

                    tableParameters = new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 0, true);

                    // The "as" cast yields null when the session has no entry or holds another
                    // type; that case falls back to empty filters.
                    conditions = Session["PackageListAction_SearchConditions"] as PackageSearchConditions;
                    if (conditions == null)
                    {
                        // All-empty strings make the constructor keep every default, giving an
                        // unfiltered search.
                        conditions = new PackageSearchConditions(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, tableParameters);
                    }

                    //検索
                    imageList = DpmAPIManager.GetAPI(Session.SessionID).Package.GetImageList(
                        conditions.ImageKind, //imageKind
                        conditions.OsID,  // osID
                        conditions.PackageKind,  // packageKind
                        conditions.StartDate, 
                        conditions.EndDate,
                        conditions.ComputerName);
                    // The fresh tableParameters from above are used here, not
                    // conditions.TableParameters.
                    tableView = InitPackageListTable(imageList, tableParameters);
                    // tableParameters.CurrentPage comes from the default constructor call above,
                    // so this is page 1.
                    tableView.currentPage = tableParameters.CurrentPage;
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    return;
            }
            // The client reads the table under the key "packagelisttable".
            result.Add(tableViewId, tableView);
            // Saved under the same id that UpdateTableParametersDelegate later looks up, so a
            // paging or sorting operation can return the current table view.
            CommonUtility.SaveDetailTableView(tableView, tableViewId);

            // The whole result hashtable is written as a single JSON string into the response
            // body.
            Response.Write(JsonSerializer.Instance.ToJson(result));

            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// TableViewOperation の実装
        /// </summary>
        /// <param name="tableViewOperation"></param>
        /// <param name="tableViewId"></param>
        /// <param name="maxRows"></param>
        /// <param name="currentPage"></param>
        /// <param name="sortColumn"></param>
        /// <param name="isAsc"></param>
        /// <returns></returns>
        private SSCTableView UpdateTableParametersDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            //古い検索条件から、新しいTableParameters（検索条件と表示条件の）をセッションに登録する。
            PackageSearchConditions oldConditions = Session["PackageListAction_SearchConditions"] as PackageSearchConditions;
            // UpdateTableParametersDelegate copies every filter from the stored conditions and
            // changes only the table parameters, so paging or sorting never alters the search. It
            // reads the stored conditions without a fallback, so it depends on Page_Load having
            // stored them first.
            int imageType=(int)oldConditions.ImageKind;
            // The enums are passed back as integer strings because the constructor only accepts
            // strings and parses them with ConvertStringToEnum. The paging arguments passed into
            // this method become the table parameters of the new conditions.
            PackageSearchConditions conditions = new PackageSearchConditions(imageType.ToString(), oldConditions.OsID, ((int)oldConditions.PackageKind).ToString(), oldConditions.StartDate, oldConditions.EndDate, oldConditions.ComputerName, new TableParameters(tableViewId, maxRows, currentPage, sortColumn, isAsc));
            // Replacing the session object (rather than changing it) matters because
            // PackageSearchConditions has no setters; a later "show" with page-state saving
            // restores exactly these paging values.
            Session["PackageListAction_SearchConditions"] = conditions;

            //SSCTableViewを再度取得して返す。
            SSCTableView tableView = null;
            // Returns the table view saved by Page_Load under tableViewId, looked up through
            // CommonUtility.
            tableView = CommonUtility.GetDetailTableView(tableViewId);
            return tableView;
        }

        /// <summary>
        /// イメージタイプ文字列配列の取得
        /// </summary>
        /// <returns>イメージタイプ文字列配列</returns>
        private string[] GetImageTypeArray()
        {
            // GetImageTypeArray returns display labels whose order must match GetImageTypeValues,
            // since CreateActionCombBox pairs the two arrays by index: label 0 with All, label 1
            // with HardwarePackage, and so on through BackupImage.
            logger.DebugFormat("Enter : {0}.GetImageTypeArray", this.GetType().Name);

            List<string> array = new List<String>();

            array.Add(Resources.Messages.Text_ImageType_All);
            array.Add(Resources.Messages.Text_ImageType_HW);
            array.Add(Resources.Messages.Text_ImageType_OS);
            array.Add(Resources.Messages.Text_ImageType_Package);
            array.Add(Resources.Messages.Text_ImageType_Backup);

            logger.DebugFormat("Exit : {0}.GetImageTypeArray", this.GetType().Name);

            return array.ToArray();
        }

        /// <summary>
        /// イメージタイプ文字表示配列の取得
        /// </summary>
        /// <returns>イメージタイプ文字列表示配列</returns>
        private string[] GetImageTypeValues()
        {
            // GetImageTypeValues returns each ImageKind as its integer string, which is the format
            // the constructor of PackageSearchConditions parses back and the "show" action
            // preselects.
            logger.DebugFormat("Enter : {0}.GetImageTypeValues", this.GetType().Name);

            List<string> array = new List<String>();

            array.Add(((int)ImageKind.All).ToString());
            array.Add(((int)ImageKind.HardwarePackage).ToString());
            array.Add(((int)ImageKind.OsPackage).ToString());
            array.Add(((int)ImageKind.ApplicationPackage).ToString());
            array.Add(((int)ImageKind.BackupImage).ToString());

            logger.DebugFormat("Exit : {0}.GetImageTypeValues", this.GetType().Name);

            return array.ToArray();
        }

        /// <summary>
        /// パッケージタイプ文字列配列の取得
        /// </summary>
        /// <returns>パッケージタイプ文字列配列</returns>
        private string[] GetPackageTypeArray()
        {
            // GetPackageTypeArray builds labels by reflecting over PackageKind: for each field it
            // looks up the local resource "Text_PackageType_" plus the field name. Adding an enum
            // member therefore needs a matching resource key.
            logger.DebugFormat("Enter : {0}.GetPackageTypeArray", this.GetType().Name);

            var array = new List<string>();

            FieldInfo[] fieldInfo = typeof(PackageKind).GetFields();
            // The loop starts at index 1 and skips the first field reflection returns;
            // GetPackageTypeValues uses the same start, so labels and values stay aligned.
            for (int index = 1; index < fieldInfo.Length; index++)
            {
                string fieldName = "Text_PackageType_" + fieldInfo[index].Name;
                if (PackageKind.OtherType.ToString().Equals(fieldInfo[index].Name))
                {
                    // OtherType is left out when IsDraviriaEdtion is true; GetPackageTypeValues
                    // applies the same check, so the label and value lists keep the same length.
                    if (!ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
                    {
                        array.Add((string)GetLocalResourceObjectWithoutTransliteration(fieldName));
                    }
                }
                else
                {
                    array.Add((string)GetLocalResourceObjectWithoutTransliteration(fieldName));
                }
            }

            logger.DebugFormat("Exit : {0}.GetPackageTypeArray", this.GetType().Name);

            return array.ToArray();
        }

        /// <summary>
        /// パッケージタイプ表示配列の取得
        /// </summary>
        /// <returns>パッケージタイプ文字表示配列</returns>
        private string[] GetPackageTypeValues()
        {
            // GetPackageTypeValues derives each value as (index - 1), which assumes the enum's
            // members reflect in declaration order with values 0, 1, 2, and so on. Example: fields
            // [first, A, B, OtherType] give "0", "1" and, unless OtherType is skipped, "2".
            logger.DebugFormat("Enter : {0}.GetPackageTypeValues", this.GetType().Name);

            var array = new List<string>();

            FieldInfo[] fieldInfo = typeof(PackageKind).GetFields();
            for (int index = 1; index < fieldInfo.Length; index++)
            {
                if (PackageKind.OtherType.ToString().Equals(fieldInfo[index].Name))
                {
                    if (!ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
                    {
                        // When OtherType is skipped, no later index is renumbered, so the values
                        // remain the enum's own integers rather than becoming contiguous.
                        array.Add((index - 1).ToString());
                    }
                }
                else
                {
                    array.Add((index - 1).ToString());
                }
            }

            logger.DebugFormat("Exit : {0}.GetPackageTypeValues", this.GetType().Name);

            return array.ToArray();
        }

        /// <summary>
        /// パッケージの一覧生成
        /// </summary>
        /// <param name="imageList">IImageInfoの配列</param>
        /// <param name="parameters">ページング対象</param>
        /// <returns>SSCTableView型</returns>
        private SSCTableView InitPackageListTable(IList<IImageInfo> imageList, TableParameters parameters)
        {
            // InitPackageListTable builds a model over the full result, sets the five header
            // captions and widths, sorts, then asks DPMUtility for the requested page.
            logger.DebugFormat("Enter : {0}.InitPackageListTable", this.GetType().Name);

            // 変数の初期化
            SSCTableView tableView = new SSCTableView();
            // Constructing the model calls the DPM API through the current HTTP session to read
            // the backup folder, so it can only be created during a request.
            var model = new PackageListTableModel(this);

            model.SetObjects(imageList.ToArray());

            // Captions and widths follow the model's column order (name, summary, type, date,
            // apply); the five widths add up to 100%, and there are exactly tableColList.Length
            // entries.
            model.head = DPMUtility.CreateTableHeadRow(
                new [] {
                (string)GetLocalResourceObjectWithoutTransliteration("Text_ImageName"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_Summary"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_ImageType"),
                Resources.Messages.Text_Date,
                (string)GetLocalResourceObjectWithoutTransliteration("Text_Apply")
            }, new [] {
                "30%",
                "25%",
                "20%",
                "15%",
                "10%"
            });

            // ソート
            model.Sort(parameters.SortColumn, parameters.IsAsc);

            // 表示する行の絞込み
            tableView = DPMUtility.CreateSSCTableView(model, parameters.MaxRows, parameters.CurrentPage);

            logger.DebugFormat("Exit : {0}.InitPackageListTable", this.GetType().Name);
            return tableView;
        }

        /// <summary>
        /// 設定ビューを開くスクリプトの取得
        /// </summary>
        /// <param name="url">表示ページのURL</param>
        /// <param name="actionUrl">アクションページのURL</param>
        /// <param name="id">ノードID</param>
        /// <param name="packageid">パッケージID</param>
        /// <returns>設定ビューを開くスクリプト</returns>
        public static string GetOpenSettingViewUrl(string url, string actionUrl, string id, string packageid)
        {
            // GetOpenSettingViewUrl builds the parameters "action=show", the node id and the
            // package id, and passes the same array as both the view and the action parameters. It
            // returns JavaScript, not a plain URL.
            KeyValuePair<string, object>[] parameter = new KeyValuePair<string, object>[] {
                new KeyValuePair<string, object>("action", "show"),
                new KeyValuePair<string, object>("id", id),
                new KeyValuePair<string, object>(Param_Packageid, packageid)
            };

            SettingViewParameter settingViewParameter = new SettingViewParameter(url, actionUrl, parameter, parameter);

            return settingViewParameter.ToJavaScript();
        }

        /// <summary>
        /// OS選択コンボボックスの生成
        /// </summary>
        /// <param name="id">コンボボックスID</param>
        /// <param name="objects">OSの配列</param>
        /// <param name="selectedOSID">選択中のOSID</param>
        /// <returns>SSCMenu型</returns>
        private SSCMenu CreateOSSelectCombBox(string id, OsType[] objects, string selectedOSID)
        {
            logger.DebugFormat("Enter : {0}.CreateOSSelectCombBox", this.GetType().Name);

            // CreateOSSelectCombBox uses id as both the menu id and name; a null OS array yields
            // an empty menu rather than an error.
            SSCMenu menu = new SSCMenu();
            menu.id = id;
            menu.name = id;

            if (objects != null)
            {
                foreach (OsType osType in objects)
                {
                    SSCMenuItem item = new SSCMenuItem();
                    // Item ids are "OS_Select_" plus the OSID; the action value is the raw OSID,
                    // which the client posts back as packageDisplayOSSelect.
                    item.id = "OS_Select_" + osType.OSID;
                    item.name = osType.OSName;
                    item.enable = true;
                    item.action = osType.OSID;
                    // Plain string equality marks the selected item; an empty selectedOSID selects
                    // nothing unless an OS has an empty id.
                    item.selected = osType.OSID == selectedOSID;
                    menu.Add(item);
                }
            }

            logger.DebugFormat("Exit : {0}.CreateOSSelectCombBox", this.GetType().Name);

            return menu;
        }

        /// <summary>
        /// 言語選択コンボボックスの生成
        /// </summary>
        /// <param name="id">コンボボックスID</param>
        /// <param name="objects">言語の配列</param>
        /// <returns>SSCMenu型</returns>
        private SSCMenu CreateLanguageSelectCombBox(string id, LanguageType[] objects)
        {
            logger.DebugFormat("Enter : {0}.CreateLanguageSelectCombBox", this.GetType().Name);

            // CreateLanguageSelectCombBox returns a named empty menu for null input, matching the
            // shape of the non-null result.
            if (objects == null)
            {
                SSCMenu emptyMenu = new SSCMenu();
                emptyMenu.id = id;
                emptyMenu.name = id;

                logger.DebugFormat("Exit : {0}.CreateLanguageSelectCombBox", this.GetType().Name);
                return emptyMenu;
            }

            // Names and values are parallel arrays filled at the same index, so entry i of each
            // describes the same language.
            string[] names = new string[objects.Length];
            string[] values = new string[objects.Length];
            for (int index = 0; index < objects.Length; index++)
            {
                names[index] = objects[index].LanguageName;
                values[index] = objects[index].LanguageID;
            }

            logger.DebugFormat("Exit : {0}.CreateLanguageSelectCombBox", this.GetType().Name);

            return CommonUtility.CreateActionCombBox(id, names, values);
        }

        #region Private class definition

        /// <summary>
        /// パッケージ一覧用のテーブル
        /// </summary>
        private class PackageListTableModel : SSCTableModel
        {
            /// <summary>
            /// イメージ名カラム
            /// </summary>
            private const string COL_IMAGENAME = "ImageName";

            /// <summary>
            /// 説明カラム
            /// </summary>
            private const string COL_COMMENT = "Description";

            /// <summary>
            /// パッケージ・保護対象ディレクトリの種別カラム
            /// </summary>
            private const string COL_IMAGETYPE = "Type";

            /// <summary>
            /// 作成日時カラム
            /// </summary>
            private const string COL_DATETIME = "DateTime";

            /// <summary>
            /// 詳細表示用カラム
            /// </summary>
            private const string COL_DETAIL = "Detail";

            /// <summary>
            /// 反映状況用カラム
            /// </summary>
            private const string COL_APPLY = "Apply";

            /// <summary>
            /// テーブルカラムの名前リスト
            /// </summary>
            private static string[] tableColList =
            {
                COL_IMAGENAME,
                COL_COMMENT,
                COL_IMAGETYPE,
                COL_DATETIME,
                COL_APPLY
            };


            /// <summary>
            /// SSCPageクラス
            /// </summary>
            private SSCPage page;

            /// <summary>
            /// バックアップファイル配置用共有フォルダ名
            /// </summary>
            private string backupFolder = String.Empty;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="page">SSCPageクラス</param>
            public PackageListTableModel(SSCPage page)
                : base(tableColList.Length)
            {
                // 変数の初期化
                this.page = page;

                // The backup folder is read once per model and reused for every backup-image row
                // in ConvertToCell.
                IDetailSetInfo detailSetInfo =
                    DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).DpmSetting.DetailSet;
                backupFolder = detailSetInfo.ServerInfo.BKFolderPath;
            }

            #region SSCTableModel

            /// <summary>
            /// 各セル生成時に呼び出されるデリゲート。
            /// </summary>
            /// <param name="obj">列の一要素となるオブジェクト</param>
            /// <param name="column">対象列</param>
            /// <returns>テーブルセル</returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // 変数の初期化
                SSCTableCell cell = new SSCTableCell();

                // ConvertToCell maps the column number through tableColList to choose what to
                // render; column 0 is the image name and column 4 is apply status, matching the
                // header order.
                IImageInfo imageInfo = obj as IImageInfo;

                string nthTableCol = tableColList[column];

                switch (nthTableCol)
                {
                    case COL_IMAGENAME:
                        // ファイル名 : パッケージ、インストールメディア、カスタマイズインストールメディア
                        if (((ImageKind)imageInfo.ImageType).Equals(ImageKind.BackupImage) || ((ImageKind)imageInfo.ImageType).Equals(ImageKind.ApplicationPackage))
                        {
                            // 変数の初期化
                            string settingView = string.Empty;
                            // The package id is passed Base64-encoded, so names containing
                            // characters that are special in a URL survive the query string.
                            string base64PackageName = DPMUtility.ConvertToBase64String(imageInfo.Name);
                            string fileName = imageInfo.Name;
                            if (((ImageKind)imageInfo.ImageType).Equals(ImageKind.BackupImage))
                            {
                                // For backup images the displayed name is resolved against the
                                // backup folder, and that resolved name is also passed
                                // Base64-encoded as packagename alongside the raw name in
                                // packageid.
                                fileName = PackageUtility.GetBackupImageName(backupFolder, fileName);
                            
                                KeyValuePair<string, object>[] parameter = new KeyValuePair<string, object>[] {
                                new KeyValuePair<string, object>("action", "show"),
                                new KeyValuePair<string, object>("id", page.Request["id"]),
                                new KeyValuePair<string, object>(Resource_View_Action_PackageListAction.Param_Packageid, base64PackageName),
                                new KeyValuePair<string, object>(Resource_View_Action_PackageListAction.Param_PackageName, DPMUtility.ConvertToBase64String(fileName))
                                };

                                SettingViewParameter settingViewParameter
                                    = new SettingViewParameter("Resource/View/BackupImageDetail.aspx", "Resource/View/Action/BackupImageDetailAction.aspx", parameter, parameter);
                                
                                settingView = settingViewParameter.ToJavaScript();
                            }
                            else
                            {
                                settingView = GetOpenSettingViewUrl("Resource/View/PackageImageDetail.aspx", "Resource/View/Action/PackageImageDetailAction.aspx", page.Request["id"], base64PackageName);
                            }

                            // The same file name is used as the link text and as the sort value,
                            // so sorting this column follows the displayed name.
                            cell = DPMUtility.CreateLinkSortCell(fileName, settingView, fileName);
                            cell.alt = Resources.Messages.Text_Detail;
                        }
                        else
                        {
                            cell = DPMUtility.CreateTextSortCell(imageInfo.Name, imageInfo.Name);
                        }
                        break;

                    case COL_COMMENT:
                        // 説明
                        cell = DPMUtility.CreateTextSortCell(imageInfo.Description, imageInfo.Description);
                        break;

                    case COL_IMAGETYPE:
                        // パッケージ・保護対象ディレクトリの種別
                        cell = CreatePackageTypeCell(page, imageInfo.ImageType);
                        break;

                    case COL_DATETIME:
                        // 作成日時
                        cell = DPMUtility.CreateTextSortCell(imageInfo.CreateDateTime, imageInfo.CreateDateTime);
                        break;

                    case COL_DETAIL:
                        if (((ImageKind)imageInfo.ImageType).Equals(ImageKind.BackupImage) || ((ImageKind)imageInfo.ImageType).Equals(ImageKind.ApplicationPackage))
                        {
                            // 変数の初期化
                            string settingView = string.Empty;
                            string base64PackageName = DPMUtility.ConvertToBase64String(imageInfo.Name);

                            if (((ImageKind)imageInfo.ImageType).Equals(ImageKind.BackupImage))
                            {
                                settingView = GetOpenSettingViewUrl("Resource/View/BackupImageDetail.aspx", "Resource/View/Action/BackupImageDetailAction.aspx", page.Request["id"], base64PackageName);
                            }
                            else
                            {
                                settingView = GetOpenSettingViewUrl("Resource/View/PackageImageDetail.aspx", "Resource/View/Action/PackageImageDetailAction.aspx", page.Request["id"], base64PackageName);
                            }
                            // Detail link cells are centered and show the shared detail-link
                            // label.
                            cell = SSCTableCell.CreateAlignCenterLinkCell(Resources.Messages.Text_DetailLink, settingView);
                        }
                        else
                        {
                            cell = SSCTableCell.CreateAlignCenterTextCell(String.Empty);
                        }
                        cell.alt = Resources.Messages.Text_Detail;
                        break;

                    case COL_APPLY:
                        // 反映状況
                        if (((ImageKind)imageInfo.ImageType).Equals(ImageKind.ApplicationPackage))
                        {
                            // 変数の初期化
                            string base64PackageName = DPMUtility.ConvertToBase64String(imageInfo.Name);
                            string applyUrl = Resource_View_Action_PackageListAction.GetOpenSettingViewUrl("Resource/View/PackageInstallStatus.aspx", "Resource/View/Action/PackageInstallStatusAction.aspx", page.Request["id"], base64PackageName);

                            cell = SSCTableCell.CreateAlignCenterLinkCell(Resources.Messages.Text_DetailLink, applyUrl);
                        }
                        else
                        {
                            cell = SSCTableCell.CreateAlignCenterTextCell(String.Empty);
                        }

                        // The alt text is the image name on every row, including rows whose cell
                        // is empty.
                        cell.alt = imageInfo.Name;
                        break;

                    default:
                        break;
                }

                return cell;
            }
            #endregion

            /// <summary>
            /// パッケージタイプのセルの生成
            /// </summary>
            /// <param name="page">SSCPage型</param>
            /// <param name="imageType">パッケージタイプ</param>
            /// <returns>返却値</returns>
            private static SSCTableCell CreatePackageTypeCell(SSCPage page, ImageKind imageType)
            {
                // CreatePackageTypeCell maps each ImageKind to a label from the global "Messages"
                // resource, using the same keys as GetImageTypeArray; ImageKind.All and unknown
                // values fall through to the invalid-value text with a warning.
                logger.DebugFormat("Enter : {0}.CreatePackageTypeCell", page.GetType().Name);

                // 文字列変数の初期化
                string type = String.Empty;

                // パッケージ・保護対象ディレクトリの種別
                switch (imageType)
                {
                    // 保護対象ディレクトリ
                    case ImageKind.BackupImage:
                        type = (string)page.GetGlobalResourceObject("Messages", "Text_ImageType_Backup");
                        break;

                    // アプリケーションパッケージ
                    case ImageKind.ApplicationPackage:
                        type = (string)page.GetGlobalResourceObject("Messages", "Text_ImageType_Package");
                        break;

                    // OSパッケージ
                    case ImageKind.OsPackage:
                        type = (string)page.GetGlobalResourceObject("Messages", "Text_ImageType_OS");
                        break;

                    // HWパッケージ
                    case ImageKind.HardwarePackage:
                        type = (string)page.GetGlobalResourceObject("Messages", "Text_ImageType_HW");
                        break;

                    default:
                        type = Resources.Messages.Text_InvaildValue;
                        logger.Warn("type is wrong. : Resource_View_Action_PackageListAction.CreatePackageTypeCell");
                        break;
                }

                // パッケージ・保護対象ディレクトリの種別カラムをセルに挿入
                SSCTableCell cell = SSCTableCell.CreateTextCell(type);
                cell.text = type;
                // The sort value is the localized label, so this column sorts alphabetically by
                // label text rather than by the enum's integer value.
                cell.SetSortValue(type);

                logger.DebugFormat("Exit : {0}.CreatePackageTypeCell", page.GetType().Name);

                return cell;
            }
        }

        /// <summary>
        /// パッケージ検索条件
        /// </summary>
        private class PackageSearchConditions
        {
            /// <summary>
            /// PackageSearchConditions exposes read-only properties only; once built, an instance
            /// never changes, and updates are made by storing a new instance in session.
            /// </summary>
            public ImageKind ImageKind
            {
                get
                {
                    return this.imageKind;
                }
            }

            public string OsID
            {
                get
                {
                    return this.osID;
                }
            }

            public PackageKind PackageKind
            {
                get
                {
                    return this.packageKind;
                }
            }

            public string StartDate
            {
                get
                {
                    return startDate;
                }
            }

            public string EndDate
            {
                get
                {
                    return endDate;
                }
            }

            public string ComputerName
            {
                get
                {
                    return computerName;
                }
            }

            public TableParameters TableParameters
            {
                get
                {
                    return this.tableParameters;
                }
            }


            /// <summary>
            /// 検索条件: イメージタイプ
            /// </summary>
            ImageKind imageKind;

            /// <summary>
            /// 検索条件: OSID
            /// </summary>
            string osID = String.Empty;

            /// <summary>
            /// 検索条件: パッケージタイプ
            /// </summary>
            PackageKind packageKind;

            /// <summary>
            /// 検索条件: StartDate
            /// </summary>
            string startDate = String.Empty;

            /// <summary>
            /// 検索条件: EndDate
            /// </summary>
            string endDate = String.Empty;

            /// <summary>
            /// 検索条件: コンピュータ名
            /// </summary>
            string computerName = String.Empty;

            /// <summary>
            /// 表示条件。
            /// </summary>
            private TableParameters tableParameters;



            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="imageKind">イメージタイプ</param>
            /// <param name="osID">OSID</param>
            /// <param name="packageKind">パッケージタイプ</param>
            /// <param name="startDate">検索開始日</param>
            /// <param name="endDate">検索終了日</param>
            /// <param name="computerName">コンピュータ名</param>
            /// <param name="tableParameters">表示条件(TableParameters)</param>
            public PackageSearchConditions(string imageKind, string osID, string packageKind, string startDate, string endDate, string computerName,TableParameters tableParameters)
            {
                // A null or empty imageKind leaves the field at the enum's zero value; a parse
                // failure is logged and also leaves that value, so a bad value never stops the
                // search.
                if (!string.IsNullOrEmpty(imageKind))
                {
                    try
                    {
                        this.imageKind = (ImageKind)CommonUtility.ConvertStringToEnum(typeof(ImageKind), imageKind);
                    }
                    catch
                    {
                        logger.ErrorFormat("PackageSearchConditions : failed convert string({0}) to ImageKind type.", imageKind);
                    }
                }
                // Empty strings keep the String.Empty defaults of the string fields, so a null
                // from the request is never stored.
                if (!string.IsNullOrEmpty(osID))
                {
                    this.osID = osID;
                }
                if (!string.IsNullOrEmpty(packageKind))
                {
                    try
                    {
                        this.packageKind = (PackageKind)CommonUtility.ConvertStringToEnum(typeof(PackageKind), packageKind);
                    }
                    catch
                    {
                        logger.ErrorFormat("PackageSearchConditions : failed convert string({0}) to PackageKind type.", packageKind);
                    }
                }
                if (!string.IsNullOrEmpty(startDate))
                {
                    this.startDate = startDate;
                }
                if (!string.IsNullOrEmpty(endDate))
                {
                    this.endDate = endDate;
                }
                if (!string.IsNullOrEmpty(computerName))
                {
                    this.computerName = computerName;
                }

                // The table parameters are stored as given, without a null check; Page_Load always
                // passes a constructed instance.
                this.tableParameters = tableParameters;
            }
        }
        #endregion
    }
}
