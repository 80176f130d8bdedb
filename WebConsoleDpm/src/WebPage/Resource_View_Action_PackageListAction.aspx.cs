/*
 * Builds the JSON answer for the image list view: Page_Load reads the "action" request value,
 * builds or restores a PackageSearchConditions object, fetches matching images from the session's
 * DPM API, and renders them through PackageListTableModel into a paged, sorted table. The
 * conditions are kept in session under "PackageListAction_SearchConditions", so a later "refresh"
 * or paging request reuses the last filters. The finished table is also saved through
 * CommonUtility.SaveDetailTableView. The paging and sorting delegate registered on the "show" path
 * hands that saved table back. Combo box label and value arrays are built in parallel, so each
 * label index must line up with its value index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Resources;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using System.Reflection;
using Manager = Caltetix.Dpm.DpmAPIManager;
using System.Web.SessionState;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// PackageListActionアクションクラス
    /// </summary>
    public class Resource_View_Action_PackageListAction : SSCPage, IRequiresSessionState
    {
        //ビュー描画対象のID
        private const string tableViewId = "packagelisttable";

        /// <summary>
        /// Logger
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;
        
        #region 画面設定固定値

        /// <summary>
        /// ページング処理の戻り値(パッケージID)のパラメータ名
        /// </summary>
        public const string Param_Packageid = "packageid";

        
        /// <summary>
        /// ページング処理の戻り値(パッケージ名)のパラメータ名
        /// </summary>
        public const string Param_PackageName = "packagename";

        /// <summary>
        /// Turns each IImageInfo into one table row; the column index passed to ConvertToCell picks
        /// a name from tableColList, so this list fixes the column order.
        /// </summary>
        private class PackageListTableModel : SSCTableModel
        {
            private const string COL_IMAGENAME = "ImageName";
            private const string COL_COMMENT = "Description";
            private const string COL_IMAGETYPE = "Type";
            private const string COL_DATETIME = "DateTime";
            private const string COL_DETAIL = "Detail";
            private const string COL_APPLY = "Apply";

            /// <summary>
            /// Order must match the header names and the widths built in InitPackageListTable:
            /// position 0 is the name column, position 4 the apply column, giving five columns in
            /// all.
            /// </summary>
            private static string[] tableColList = { 
                COL_IMAGENAME, 
                COL_COMMENT, 
                COL_IMAGETYPE, 
                COL_DATETIME, 
                COL_APPLY 
            };

            /// <summary>
            /// Kept for reading the "id" request value into the detail links and for resource
            /// lookups in CreatePackageTypeCell.
            /// </summary>
            private SSCPage page;
            /// <summary>
            /// Filled once per model from the server settings and used only to derive display names
            /// for backup images.
            /// </summary>
            private string backupFolder = string.Empty;

            /// <summary>
            /// The base class receives the column count, which is 5 here; the backup folder is read
            /// from the DPM API bound to the current HTTP session, so a model must be built inside
            /// a request.
            /// </summary>
            public PackageListTableModel(SSCPage page) : base(tableColList.Length)
            {
                this.page = page;
                //コレクション項目を手に入れる
                IDetailSetInfo serverinfo = Manager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).DpmSetting.DetailSet;
                backupFolder = serverinfo.ServerInfo.BKFolderPath;
            }

            /// <summary>
            /// Maps one object and column to a cell; obj is read through an "as" cast to
            /// IImageInfo, and each branch sets both display text and sort value, so sorting
            /// follows what the user sees.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell r = new SSCTableCell();
                IImageInfo ImageInfo = obj as IImageInfo;

                string ColumnID = tableColList[column];
                switch (ColumnID)
                {
                    case COL_IMAGENAME:
                        // Only backup and package images get a clickable name; HW and OS images
                        // fall through to a plain text cell.
                        if (ImageInfo.ImageType.Equals(ImageKind.Backup) || ImageInfo.ImageType.Equals(ImageKind.Package))
                        {
                            string url = string.Empty;
                            // The image Name serves as the package identifier and is sent
                            // Base64-encoded in the link parameters.
                            string encodedPackageId = DPMUtility.ConvertToBase64String(ImageInfo.Name);
                            string packageName = ImageInfo.Name;

                            if (ImageInfo.ImageType.Equals(ImageKind.Backup))
                            {
                                // For backups the shown name comes from GetBackupImageName using
                                // the server's backup folder, and it replaces the raw Name as the
                                // cell text and sort value.
                                packageName = PackageUtility.GetBackupImageName(backupFolder, packageName);
                                //バックアップイメージ詳細
                                KeyValuePair<string, object>[] returnActionUrlParameter = {
                                new KeyValuePair<string, object>("action", "show"),
                                new KeyValuePair<string, object>("id",page.Request["id"]),
                                new KeyValuePair<string, object>(Param_Packageid, encodedPackageId),
                                new KeyValuePair<string, object>(Param_PackageName, DPMUtility.ConvertToBase64String(packageName)) };

                                SettingViewParameter settingViewParameter = new SettingViewParameter(
                                    "Resource/View/BackupImageDetail.aspx",
                                    "Resource/View/Action/BackupImageDetailAction.aspx",
                                    returnActionUrlParameter,
                                    returnActionUrlParameter);

                                url = settingViewParameter.ToJavaScript();
                            }
                            else
                            {
                                // Package images open the package detail view with only action,
                                // computer id and encoded package id.
                                url = Resource_View_Action_PackageListAction.GetOpenSettingViewUrl("Resource/View/PackageImageDetail.aspx", "Resource/View/Action/PackageImageDetailAction.aspx", page.Request["id"], encodedPackageId);
                            }
                            // The display name doubles as the sort value, so backups sort by their
                            // derived name rather than the raw Name.
                            r = DPMUtility.CreateLinkSortCell(packageName, url, packageName);
                            r.alt = Messages.Text_Detail;
                        }
                        else
                        {
                            r = DPMUtility.CreateTextSortCell(ImageInfo.Name, ImageInfo.Name);
                        }
                        break;

                    case COL_COMMENT:
                        r = DPMUtility.CreateTextSortCell(ImageInfo.Description, ImageInfo.Description);
                        break;

                    case COL_IMAGETYPE:
                        r = CreatePackageTypeCell(page, ImageInfo.ImageType);
                        break;

                    case COL_DATETIME:
                        // A null or empty timestamp is passed through unchanged as text and sort
                        // value.
                        if (string.IsNullOrEmpty(ImageInfo.CreateDateTime))
                        {
                            r = DPMUtility.CreateTextSortCell(ImageInfo.CreateDateTime, ImageInfo.CreateDateTime);
                            break;
                        }
                        DateTime dateTimeValue;
                        // When TryParse succeeds, the value is parsed again with
                        // Convert.ToDateTime; both use the current culture, so they yield the same
                        // date.
                        if (DateTime.TryParse(ImageInfo.CreateDateTime, out dateTimeValue))
                        {
                            DateTime convertDateTimeValue = Convert.ToDateTime(ImageInfo.CreateDateTime);
                            // Keeping only year, month and day with zero padding makes plain text
                            // sorting chronological; time of day is dropped, so entries from one
                            // day sort as equal. In .NET custom formats the slash is replaced by
                            // the culture's date separator.
                            string sortValue = convertDateTimeValue.ToString("yyyy/MM/dd");
                            r = DPMUtility.CreateTextSortCell(sortValue, sortValue);
                        }
                        else
                        {
                            // Text that does not parse as a date shows as an empty cell.
                            r = DPMUtility.CreateTextSortCell(string.Empty, string.Empty);
                        }
                        break;
                    
                    // Builds a centered detail link for backup and package images, choosing the
                    // backup or package detail view by type; other kinds get an empty centered
                    // cell.
                    case COL_DETAIL:
                        //バックアップ/パッケージの場合は、バックアップ/パッケージ詳細へのリンクを表示。
                        //OS/HW,復元イメージの場合は、"-"を表示
                        if (ImageInfo.ImageType.Equals(ImageKind.Backup) || ImageInfo.ImageType.Equals(ImageKind.Package))
                        {
                            string url = string.Empty;
                            string encodedPackageId = DPMUtility.ConvertToBase64String(ImageInfo.Name);

                            //バックアップ
                            if (ImageInfo.ImageType.Equals(ImageKind.Backup))
                            {
                                url = Resource_View_Action_PackageListAction.GetOpenSettingViewUrl("Resource/View/BackupImageDetail.aspx", "Resource/View/Action/BackupImageDetailAction.aspx", page.Request["id"], encodedPackageId);
                            }
                            else
                            {
                                url = Resource_View_Action_PackageListAction.GetOpenSettingViewUrl("Resource/View/PackageImageDetail.aspx", "Resource/View/Action/PackageImageDetailAction.aspx", page.Request["id"], encodedPackageId);
                            }
                            r = SSCTableCell.CreateAlignCenterLinkCell(Messages.Text_DetailLink, url);
                        }
                        else
                        {
                            r = SSCTableCell.CreateAlignCenterTextCell(string.Empty);
                        }
                        // The alt text is set after either branch, so link and empty cells alike
                        // carry the detail label.
                        r.alt = Messages.Text_Detail;
                        break;

                    // Only package images get a link to the install status view; all other kinds
                    // get an empty centered cell.
                    case COL_APPLY:
                        //パッケージの場合はインストール状態画面へのリンクを表示。
                        //バックアップイメージ/OS/HW/復元イメージの場合は、"-"を表示
                        if (ImageInfo.ImageType.Equals(ImageKind.Package))
                        {
                            string encodedPackageId = DPMUtility.ConvertToBase64String(ImageInfo.Name);
                            string url = Resource_View_Action_PackageListAction.GetOpenSettingViewUrl("Resource/View/PackageInstallStatus.aspx", "Resource/View/Action/PackageInstallStatusAction.aspx", page.Request["id"], encodedPackageId);
                            r = SSCTableCell.CreateAlignCenterLinkCell(Messages.Text_DetailLink, url);
                        }
                        else
                        {
                            r = SSCTableCell.CreateAlignCenterTextCell(string.Empty);
                        }
                        // Here the alt text is the image name, not a fixed label, so each row's
                        // apply cell is distinguishable.
                        r.alt = ImageInfo.Name;
                        break;

                    default:
                        break;
                }

                return r;
            }

            /// <summary>
            /// Turns an ImageKind into a localized label from the "Messages" global resources. The
            /// label is both cell text and sort value, so sorting by type orders by the translated
            /// text.
            /// </summary>
            private static SSCTableCell CreatePackageTypeCell(SSCPage page, ImageKind imageType)
            {
                logger.DebugFormat("Enter : {0}.CreatePackageTypeCell", page.GetType().Name);

                string typeString = string.Empty;
                switch (imageType)
                {
                    case ImageKind.Backup:
                        typeString = (string)page.GetGlobalResourceObject("Messages", "Text_ImageType_Backup");
                        break;
                    case ImageKind.Package:
                        typeString = (string)page.GetGlobalResourceObject("Messages", "Text_ImageType_Package");
                        break;
                    case ImageKind.Os:
                        typeString = (string)page.GetGlobalResourceObject("Messages", "Text_ImageType_OS");
                        break;
                    case ImageKind.Hw:
                        typeString = (string)page.GetGlobalResourceObject("Messages", "Text_ImageType_HW");
                        break;
                    // Any kind without a label, including All, shows the invalid-value text and
                    // logs a warning instead of failing the row.
                    default:
                        typeString = Messages.Text_InvaildValue;
                        logger.Warn("type is wrong. : Resource_View_Action_PackageListAction.CreatePackageTypeCell");
                        break;
                }
                
                SSCTableCell cell = SSCTableCell.CreateTextCell(typeString);
                cell.text = typeString;
                cell.SetSortValue(typeString);
                logger.DebugFormat("Exit : {0}.CreatePackageTypeCell", page.GetType().Name);
                return cell;
            }
        }

        #endregion


        

        /// <summary> アクセス格納用構造体(Session保存用) </summary>
        private class PackageSearchConditions
        {
            /// <summary> イメージ情報 </summary>
            private ImageKind imageKind;

            /// <summary> OS情報ID </summary>
            private string osID = string.Empty;

            /// <summary> パッケージ種別 </summary>
            private PackageKind packageKind;

            /// <summary> 開始日時 </summary>
            private string startDate = string.Empty;

            /// <summary> 終了日時 </summary>
            private string endDate = string.Empty;

            /// <summary> コンピュータ名 </summary>
            private string computerName = string.Empty;

            /// <summary> テーブル情報 </summary>
            private SSCPage.TableParameters tableParameters;



            /// <summary> イメージ情報 </summary>
            public ImageKind ImageKind
            {
                get
                {
                    return imageKind;
                }
            }

            /// <summary> OS情報ID </summary>
            public string OsID
            {
                get
                {
                    return osID;
                }
            }

            /// <summary> パッケージ種別 </summary>
            public PackageKind PackageKind
            {
                get
                {
                    return packageKind;
                }
            }

            /// <summary> 開始日時 </summary>
            public string StartDate
            {
                get
                {
                    return startDate;
                }
            }

            /// <summary> 終了日時 </summary>
            public string EndDate
            {
                get
                {
                    return endDate;
                }
            }

            /// <summary> コンピュータ名 </summary>
            public string ComputerName
            {
                get
                {
                    return computerName;
                }
            }



            /// <summary> テーブル情報 </summary>
            public SSCPage.TableParameters TableParameters
            {
                get
                {
                    return tableParameters;
                }
            }



            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="imageKind">イメージ情報</param>
            /// <param name="osID">OS情報ID</param>
            /// <param name="packageKind">パッケージ種別</param>
            /// <param name="startDate">開始日時</param>
            /// <param name="endDate">終了日時</param>
            /// <param name="computerName">コンピュータ名</param>
            /// <param name="tableParameters">テーブル情報</param>
            public PackageSearchConditions(string imageKind, string osID, string packageKind, string startDate, string endDate, string computerName, SSCPage.TableParameters tableParameters)
            {
                // Empty input leaves the enum at its default of zero. A string that
                // ConvertStringToEnum rejects is only logged, so the field also stays zero and no
                // exception reaches Page_Load.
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

                // The string filters stay string.Empty unless a non-empty value is supplied, so a
                // null request value is never stored.
                if (!string.IsNullOrEmpty(osID))
                {
                    this.osID = osID;
                }

                // Same handling as the image kind: the combo boxes submit the integer text of the
                // enum, and a failed conversion leaves PackageKind at zero.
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

                // Stored as given, including null; the "show" path restores paging and sorting
                // from here.
                this.tableParameters = tableParameters;
            }
        }


        /// <summary>
        /// アクションの初期化
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Dispatches on the "action" request value, and every handled branch ends in one JSON
            // object. An unknown action returns early, so nothing is written to the response.
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}", Request["action"]);

            Hashtable returnObject = new Hashtable();
            PackageSearchConditions packageSearchConditions = null;
            TableParameters paramTableParameters = null;
            IList<IImageInfo> imageList = null;
            SSCTableView returnTableList = null;

            switch (Request["action"])
            {
                //初回表示
                case "show":
                    // Saved filters are restored only when the page-status cookie says
                    // "packagelist" and the session really holds a PackageSearchConditions.
                    // Otherwise fresh conditions are built from the request and stored.
                    if (this.Request.Cookies["cookie_savepagestatus"] != null &&
                        this.Request.Cookies["cookie_savepagestatus"].Value == "packagelist" &&
                        this.Session["PackageListAction_SearchConditions"] is PackageSearchConditions)
                    {
                        packageSearchConditions = this.Session["PackageListAction_SearchConditions"] as PackageSearchConditions;
                        paramTableParameters = packageSearchConditions.TableParameters;
                    }
                    else
                    {
                        // Default table settings for this view: the default display count, page 1,
                        // sort column 0 and true for the sort flag.
                        paramTableParameters = new TableParameters(
                            tableViewId,
                            DPMUtility.GetDefaultDisplayCount(),
                            1,
                            0,
                            true);

                        packageSearchConditions = new PackageSearchConditions(
                            Request["imageTypeSelect"],
                            Request["packageDisplayOSSelect"],
                            Request["packageDisplayTypeSelect"],
                            Request["Search_DateStartDate"],
                            Request["Search_DateEndDate"],
                            Request["computername"],
                            paramTableParameters);

                        // Stored so that later "refresh" requests and the paging delegate can find
                        // these filters.
                        this.Session["PackageListAction_SearchConditions"] = packageSearchConditions;
                    }

                    //ページのタイトル
                    string pagetitle = Resources.Message.DPM.Global.Title_PackageList;
                    //共通ヘッダの作成
                    returnObject.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));

                    // コンボボックスの作成
                    returnObject.Add("packageDisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("packageDisplayCountCombBox", paramTableParameters.MaxRows));
                    
                    // The OS menu marks the entry whose OSID equals the stored filter; with the
                    // default empty OsID usually no entry is selected.
                    returnObject.Add("packageDisplayOSCombBox", CreateOSSelectCombBox("packageDisplayOSSelect", Manager.GetAPI(Session.SessionID).GetOS(), packageSearchConditions.OsID));

                    // The selected value is the enum's integer as text, the same form
                    // GetPackageTypeValues and GetImageTypeValues produce, so the stored filter
                    // reselects its entry.
                    returnObject.Add("packageDisplayTypeCombBox", CommonUtility.CreateActionCombBox("packageDisplayTypeSelect", GetPackageTypeArray(), GetPackageTypeValues(), ((int)packageSearchConditions.PackageKind).ToString()));

                    returnObject.Add("imageTypeCombBox", CommonUtility.CreateActionCombBox("imageTypeSelect", GetImageTypeArray(), GetImageTypeValues(), ((int)packageSearchConditions.ImageKind).ToString()));

                    //一覧の作成
                    List<string> index = new List<string>();
                    // All six stored filters go to GetImageList in one call; the date filters are
                    // passed as the raw strings the user entered.
                    imageList = Manager.GetAPI(this.Session.SessionID).Package.GetImageList(packageSearchConditions.ImageKind,packageSearchConditions.OsID,packageSearchConditions.PackageKind,packageSearchConditions.StartDate,packageSearchConditions.EndDate,packageSearchConditions.ComputerName,out index);

                    // コンフィグメニューの取得
                    SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "PackageList", "Configuration", CurrentLicenseValue, Messages.ResourceManager);
                    returnObject.Add("ConfigurationMenu", configurationMenu);

                    // The delegate is registered before the table is built, so paging or sorting
                    // requests for this table id reach UpdateTableParametersDelegate.
                    TableMultiPageSortDelegate sortpaging = UpdateTableParametersDelegate;
                    DPMUtility.SaveTableViewHandler(tableViewId, sortpaging, null);
                    returnTableList = InitPackageListTable(imageList, paramTableParameters);

                    // The filter texts are echoed back so the client can refill the date and
                    // computer name fields, including after a restore from session.
                    returnObject.Add("startdate", packageSearchConditions.StartDate);
                    returnObject.Add("enddate", packageSearchConditions.EndDate);
                    returnObject.Add("computername", packageSearchConditions.ComputerName);
                    break;
                // リフレッシュボタン押下時
                case "RefreshList":
                    // Refresh-list always starts from default table settings, so earlier paging or
                    // sorting is discarded.
                    paramTableParameters = new TableParameters(
                        tableViewId,
                        DPMUtility.GetDefaultDisplayCount(),
                        1,
                        0,
                        true);

                    // The filters are read afresh from the request and replace whatever the
                    // session held.
                    packageSearchConditions = new PackageSearchConditions(
                        Request["imageTypeSelect"],
                        Request["packageDisplayOSSelect"],
                        Request["packageDisplayTypeSelect"],
                        Request["Search_DateStartDate"],
                        Request["Search_DateEndDate"],
                        Request["computername"],
                        paramTableParameters);

                    this.Session["PackageListAction_SearchConditions"] = packageSearchConditions;

                    List<string> messageIndex = new List<string>();
                    imageList = Manager.GetAPI(this.Session.SessionID).Package.GetImageList(packageSearchConditions.ImageKind, packageSearchConditions.OsID, packageSearchConditions.PackageKind, packageSearchConditions.StartDate, packageSearchConditions.EndDate, packageSearchConditions.ComputerName, out messageIndex);
                    returnTableList = InitPackageListTable(imageList, paramTableParameters);
                    // Set explicitly after building the table, so a new search always shows page
                    // 1.
                    returnTableList.currentPage = 1;//常に1ページ目に戻る
                    break;

                case "refresh":
                    paramTableParameters = new TableParameters(
                        tableViewId,
                        DPMUtility.GetDefaultDisplayCount(),
                        1,
                        0,
                        true);

                    // Reuses the last stored filters; when the session has none, all filters fall
                    // back to their defaults (empty strings and zero enums).
                    packageSearchConditions = this.Session["PackageListAction_SearchConditions"] as PackageSearchConditions;
                    if (packageSearchConditions == null)
                    {
                        packageSearchConditions = new PackageSearchConditions(
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            paramTableParameters);
                    }

                    List<string> refreshIndex = new List<string>();
                    imageList = Manager.GetAPI(this.Session.SessionID).Package.GetImageList(packageSearchConditions.ImageKind, packageSearchConditions.OsID, packageSearchConditions.PackageKind, packageSearchConditions.StartDate, packageSearchConditions.EndDate, packageSearchConditions.ComputerName, out refreshIndex);
                    returnTableList = InitPackageListTable(imageList, paramTableParameters);
                    // paramTableParameters was just built with page 1, so this branch also lands
                    // on the first page.
                    returnTableList.currentPage = paramTableParameters.CurrentPage;
                    break;

                default:
                    logger.Warn("Request[\"action\"] is error.");
                    logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
                    return;
            }

            // The table is added under its view id so the client finds it by that key.
            returnObject.Add(tableViewId, returnTableList);
            // Saving the table here is what lets UpdateTableParametersDelegate later return it by
            // id.
            CommonUtility.SaveDetailTableView(returnTableList, tableViewId);

            // The whole Hashtable, including menus and table, goes out as one JSON string in the
            // response body.
            Response.Write(JsonSerializer.Instance.ToJson(returnObject));

            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// リスト表示部のページング・ソート時に検索条件を保存するデリゲート
        /// </summary>
        private SSCTableView UpdateTableParametersDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            PackageSearchConditions packageSearchConditions = Session["PackageListAction_SearchConditions"] as PackageSearchConditions;

            // The constructor accepts only strings, so the stored enums are turned into their
            // integer text, the same form the combo boxes submit, and parsed back again.
            int imageType = (int)packageSearchConditions.ImageKind ; 
            packageSearchConditions = new PackageSearchConditions(
                imageType.ToString(),
                packageSearchConditions.OsID,
                ((int)packageSearchConditions.PackageKind).ToString(),
                packageSearchConditions.StartDate,
                packageSearchConditions.EndDate,
                packageSearchConditions.ComputerName,
                new TableParameters(tableViewId, maxRows, currentPage, sortColumn, isAsc));

            // Replaces the session entry, so a following "show" restore reads these table
            // settings.
            this.Session["PackageListAction_SearchConditions"] = packageSearchConditions;

            // Returns the table view saved by Page_Load for this id.
            return CommonUtility.GetDetailTableView(tableViewId);
        }

        #region コンボボックス生成

        /// <summary>
        /// イメージコンボボックス項目取得
        /// </summary>
        private string[] GetImageTypeArray()
        {
            // Labels come in the fixed order All, HW, OS, Package, Backup; GetImageTypeValues must
            // keep the same order so index i of both arrays describes one entry.
            logger.DebugFormat("Enter : {0}.GetImageTypeArray", this.GetType().Name);

            List<string> imageTypeNameList = new List<string>();

            imageTypeNameList.Add(Messages.Text_ImageType_All);
            imageTypeNameList.Add(Messages.Text_ImageType_HW);
            imageTypeNameList.Add(Messages.Text_ImageType_OS);
            imageTypeNameList.Add(Messages.Text_ImageType_Package);
            imageTypeNameList.Add(Messages.Text_ImageType_Backup);

            logger.DebugFormat("Exit : {0}.GetImageTypeArray", this.GetType().Name);
            return imageTypeNameList.ToArray();
        }

        /// <summary>
        /// イメージコンボボックス値取得
        /// </summary>
        private string[] GetImageTypeValues()
        {
            logger.DebugFormat("Enter : {0}.GetImageTypeValues", this.GetType().Name);

            List<string> imageTypeValueList = new List<string>();

            // Values are the enum integers as text, so the selection set in Page_Load and the
            // constructor's enum conversion both work on the same representation.
            imageTypeValueList.Add(((int)ImageKind.All).ToString());
            imageTypeValueList.Add(((int)ImageKind.Hw).ToString());
            imageTypeValueList.Add(((int)ImageKind.Os).ToString());
            imageTypeValueList.Add(((int)ImageKind.Package).ToString());
            imageTypeValueList.Add(((int)ImageKind.Backup).ToString());

            logger.DebugFormat("Exit : {0}.GetImageTypeValues", this.GetType().Name);
            return imageTypeValueList.ToArray();
        }

        /// <summary>
        /// パッケージコンボボックス項目取得
        /// </summary>
        private string[] GetPackageTypeArray()
        {
            // Builds the package-type labels by reflection over PackageKind's fields, looking each
            // up as "Text_PackageType_" plus the field name in local resources.
            logger.DebugFormat("Enter : {0}.GetPackageTypeArray", this.GetType().Name);

            List<string> imageTypeNameList = new List<string>();
            FieldInfo[] values = (typeof(PackageKind)).GetFields();
            // The loop starts at 1 to skip the first field that GetFields returns, so only the
            // remaining fields are listed.
            for (int i = 1; i < values.Length; i++)
            {
                string key = "Text_PackageType_" + values[i].Name;
                // These two members are listed only when IsDraviriaEdtion returns false;
                // GetPackageTypeValues applies the same test, so the label and value arrays stay
                // aligned.
                if (PackageKind.Draviria2000.ToString().Equals(values[i].Name) || PackageKind.DraviriaAd.ToString().Equals(values[i].Name))
                {
                    if (!ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
                    {
                        imageTypeNameList.Add((string)GetLocalResourceObjectWithoutTransliteration(key));
                    }
                }
                else
                {
                    imageTypeNameList.Add((string)GetLocalResourceObjectWithoutTransliteration(key));
                }
            }

            logger.DebugFormat("Exit : {0}.GetPackageTypeArray", this.GetType().Name);
            return imageTypeNameList.ToArray();
        }

        /// <summary>
        /// パッケージコンボボックス値取得
        /// </summary>
        private string[] GetPackageTypeValues()
        {
            // Produces the values matching GetPackageTypeArray. Each value is the field's position
            // minus one, so with the first field skipped, the next field gives "0" and the one
            // after it gives "1".
            logger.DebugFormat("Enter : {0}.GetPackageTypeValues", this.GetType().Name);

            List<string> imageTypeValueList = new List<string>();
            FieldInfo[] values = (typeof(PackageKind)).GetFields();
            for (int i = 1; i < values.Length; i++)
            {
                if (PackageKind.Draviria2000.ToString().Equals(values[i].Name) || PackageKind.DraviriaAd.ToString().Equals(values[i].Name))
                {
                    // Must mirror the edition test in GetPackageTypeArray; if only one of the two
                    // methods skipped a member, every later label would pair with the wrong value.
                    if (!ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
                    {
                        imageTypeValueList.Add((i - 1).ToString());
                    }
                }
                else
                {
                    imageTypeValueList.Add((i - 1).ToString());
                }
            }
            logger.DebugFormat("Exit : {0}.GetPackageTypeValues", this.GetType().Name);
            return imageTypeValueList.ToArray();
        }

        /// <summary>一覧データ作成</summary>
        private SSCTableView InitPackageListTable(IList<IImageInfo> imageList, TableParameters parameters)
        {
            // Builds a fresh model for each call, fills it with the fetched images, sorts it and
            // then cuts one page; paging is applied after sorting, so each page is a slice of the
            // fully sorted list.
            logger.DebugFormat("Enter : {0}.InitPackageListTable", this.GetType().Name);

            SSCTableView returnObject = new SSCTableView();

            PackageListTableModel model = new PackageListTableModel(this);
            model.SetObjects(imageList.ToArray());
            {
                // Header names follow tableColList order: name, summary, type, date, apply. The
                // date header comes from the global Messages resources and the others from local
                // resources.
                string[] columnNames = { 
                    (string)GetLocalResourceObjectWithoutTransliteration("Text_ImageName"),
                    (string)GetLocalResourceObjectWithoutTransliteration("Text_Summary"),
                    (string)GetLocalResourceObjectWithoutTransliteration("Text_ImageType"),
                    Messages.Text_Date,
                    (string)GetLocalResourceObjectWithoutTransliteration("Text_Apply")
                };
                // The widths 30, 25, 20, 15 and 10 percent add up to 100 and match the five
                // columns in order.
                model.head = DPMUtility.CreateTableHeadRow(
                    columnNames,
                    new string[] { "30%", "25%", "20%", "15%", "10%" });
            }

            //初回表示用にデフォルトソート指定
            model.Sort(parameters.SortColumn, parameters.IsAsc);

            // Cuts the sorted rows into a view of MaxRows rows starting at CurrentPage.
            returnObject = DPMUtility.CreateSSCTableView(model, parameters.MaxRows, parameters.CurrentPage);

            logger.DebugFormat("Exit : {0}.InitPackageListTable", this.GetType().Name);
            return returnObject;
        }

        /// <summary>
        /// 設定画面を開くためのURLを生成する
        /// </summary>
        /// <param name="url">表示するビューのURL</param>
        /// <param name="actionUrl">表示するビューのアクションURL</param>
        /// <param name="id">コンピュータID</param>
        /// <param name="packageid">パッケージID</param>
        public static string GetOpenSettingViewUrl(string url, string actionUrl, string id, string packageid)
        {
            // One parameter array serves both the view and its action URL, so both receive the
            // same action, computer id and encoded package id.
            KeyValuePair<string, object>[] returnActionUrlParameter = {
                new KeyValuePair<string, object>("action", "show"),
                new KeyValuePair<string, object>("id",id),
                new KeyValuePair<string, object>(Param_Packageid, packageid) };

            SettingViewParameter settingViewParameter = new SettingViewParameter(
                url,
                actionUrl,
                returnActionUrlParameter,
                returnActionUrlParameter);

            return settingViewParameter.ToJavaScript();
        }

        /// <summary>
        /// OS選択用メニュー作成
        /// </summary>
        /// <param name="id">メニューのID</param>
        /// <param name="objects">OS情報リスト(OS情報ID・OS名)</param>
        /// <param name="selectedOSID">選択中のOS情報ID</param>
        /// <returns>メニュー</returns>
        private SSCMenu CreateOSSelectCombBox(string id, OsType[] objects, string selectedOSID)
        {
            logger.DebugFormat("Enter : {0}.CreateOSSelectCombBox", this.GetType().Name);

            // コンボボックスの項目配列作成
            SSCMenu menu = new SSCMenu();
            menu.id = id;
            menu.name = id;
            // A null OS list yields an empty menu that still has its id and name, so the client
            // always gets a menu object.
            if (objects != null)
            {
                foreach (OsType osInfo in objects)
                {
                    SSCMenuItem item = new SSCMenuItem();
                    // Item ids get a fixed prefix before the OSID, so they stay distinct from
                    // other element ids on the page.
                    item.id = ("OS_Select_" + osInfo.OSID);
                    item.name = osInfo.OSName;
                    item.enable = true;
                    //リンク先指定用アクション指定が必要なため、文字列を入れておく
                    item.action = osInfo.OSID;
                    // An item is selected only when its OSID exactly equals the stored filter.
                    item.selected = osInfo.OSID == selectedOSID;
                    menu.Add(item);
                }
            }

            logger.DebugFormat("Exit : {0}.CreateOSSelectCombBox", this.GetType().Name);

            return menu;
        }

        /// <summary>
        /// 言語選択用メニュー作成
        /// </summary>
        /// <param name="id">メニューのID</param>
        /// <param name="objects">言語情報リスト(言語情報ID・言語)</param>
        /// <returns>メニュー</returns>
        private SSCMenu CreateLanguageSelectCombBox(string id, LanguageType[] objects)
        {
            logger.DebugFormat("Enter : {0}.CreateLanguageSelectCombBox", this.GetType().Name);

            if (objects != null)
            {
                // Both arrays share one index counter, so the name and ID of each language stay at
                // the same position.
                string[] actionNames = new string[objects.Length];
                string[] actionValues = new string[objects.Length];

                int index = 0;
                foreach (LanguageType languageInfo in objects)
                {
                    actionNames[index] = languageInfo.LanguageName;
                    actionValues[index] = languageInfo.LanguageID;
                    index++;
                }

                logger.DebugFormat("Exit : {0}.CreateLanguageSelectCombBox", this.GetType().Name);

                return CommonUtility.CreateActionCombBox(
                            id,
                            actionNames, actionValues);
            }
            else
            {
                SSCMenu menu = new SSCMenu();
                menu.id = id;
                menu.name = id;

            logger.DebugFormat("Exit : {0}.CreateLanguageSelectCombBox", this.GetType().Name);

                return menu;
            }
        }

        #endregion

        #region ユーザーコード

        /// <summary>ユーザー情報へのアクセサ</summary>
        /// <value>ユーザー情報用Profileオブジェクト</value>
        protected ProfileCommon Profile
        {
            // Typed access to the profile held on the current HttpContext; the cast goes through
            // object.
            get { return (ProfileCommon)(object)this.Context.Profile; }
        }

        /// <summary>アプリケーションへのアクセサ</summary>
        /// <value>アプリケーションオブジェクト</value>
        protected ASP.global_asax ApplicationInstance
        {
            // Typed access to the application instance as ASP.global_asax, cast through object.
            get { return (ASP.global_asax)(object)this.Context.ApplicationInstance; }
        }

        #endregion
    }
}
