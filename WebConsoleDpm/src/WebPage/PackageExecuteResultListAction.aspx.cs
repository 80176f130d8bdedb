/*
 * Serves the package execution result list as JSON for three request actions. "show" builds the
 * full page payload: node path, menu, combo boxes, current filters and the first table page;
 * "refresh" and "RefreshList" return only the table. The filters and the table's paging and sort
 * state live in one Session entry, PackageExecuteResultListAction_SearchConditions, which every
 * path writes before the table is built and which the table-building delegate reads and rewrites.
 * ResponsePackageExecuteResult registers that delegate for the table id, calls it once and writes
 * the serialized result. The delegate queries the package API for one page, fills a nested table
 * model whose cells and detail links come from each result, and sorts it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using log4net;
using System.Linq;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_Action_PackageExecuteResultListAction : SSCPage
    {
        /// <summary>
        /// Static, so the nested table model and search-conditions classes log through the same
        /// logger.
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Identifier of the result table: it is the JSON key the table is written under, the key
        /// the delegate is registered with, and the id passed to SaveDetailTableView.
        /// </summary>
        private const string tableViewId = "packagelisttable";
        /// <summary>
        /// Node id taken from the request's "id" value at the start of every Page_Load and handed
        /// to the table model, so each detail link carries it.
        /// </summary>
        private string parentID = "";

        /// <summary>
        /// Query parameter name under which GetOpenSettingViewUrl passes a result's IndexNo to the
        /// detail action.
        /// </summary>
        public const string Param_PackageIndexNo = "PackageIndex";

        //ページの初期化処理
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}", Request["action"]);

            PackageSearchConditions serchCondition = null;
            TableParameters tableParameters = null;

            // Read before the switch so parentID is set whatever the action; an unknown action
            // writes nothing to the response.
            parentID = Request["id"];

            switch (Request["action"])
            {
                case "show":
                    PageInit();
                    break;

                case "refresh":
                    // The constructor arguments are table id, rows per page, current page, sort
                    // column and ascending flag, in the order the delegate's own call uses, so
                    // this means page 1, sorted by column 5, descending.
                    tableParameters = new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 5, false);
                    // Only the filters of a stored condition matter here: the delegate reads them
                    // from Session and pairs them with the fresh parameters above, so a refresh
                    // keeps the filters but resets paging and sorting.
                    serchCondition = Session["PackageExecuteResultListAction_SearchConditions"] as PackageSearchConditions;
                    if (serchCondition == null)
                    {
                        // With nothing stored, an all-empty condition is stored so the delegate,
                        // which uses the Session value without a null check, still finds one.
                        serchCondition = new PackageSearchConditions(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, tableParameters);
                        Session["PackageExecuteResultListAction_SearchConditions"] = serchCondition;
                    }
                    ResponsePackageExecuteResult(TableViewOperation.Init, new Hashtable(), tableParameters);
                    break;

                case "RefreshList":
                    tableParameters = new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 5, false);

                    // 発見時は常に先頭からの表示
                    tableParameters.CurrentPage = 1;

                    // A new search takes all filters from the request and replaces the stored
                    // condition before the table is built, because the delegate reads its filters
                    // from Session.
                    serchCondition = new PackageSearchConditions(Request["packageDisplayTypeSelect"],
                                                                Request["packageName"],
                                                                Request["macAddr"],
                                                                Request["Search_DateStartDate"],
                                                                Request["Search_DateEndDate"],
                                                                tableParameters);
                    Session["PackageExecuteResultListAction_SearchConditions"] = serchCondition;
                    // An empty Hashtable means the table is the only entry serialized in the
                    // response.
                    ResponsePackageExecuteResult(TableViewOperation.Init, new Hashtable(), tableParameters);
                    break;

                default:
                    break;
            }
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        private void PageInit()
        {
            logger.DebugFormat("Enter : {0}.PageInit", this.GetType().Name);

            // Collects every value for the page; ResponsePackageExecuteResult adds the table and
            // writes all of it as one JSON object.
            Hashtable jsonObjects = new Hashtable();
            PackageSearchConditions serchCondition = null;
            TableParameters tableParameters = null;

            ///////////////
            // パスの取得
            ///////////////
            jsonObjects.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));

            /// メニュー生成
            SSCMenu configurationMenu = WebConsole.Common.Util.CustomConfigManager.Instance.CreateMenuByLicense("Resource", "PackageExecuteResultList", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
            jsonObjects.Add("ConfigurationMenu", configurationMenu);


            ///////////////
            // テーブルビューの生成
            ///////////////
            if (Request.Cookies["cookie_savepagestatus"] != null &&
                "packageexecutelist".Equals(Request.Cookies["cookie_savepagestatus"].Value) &&
                Session["PackageExecuteResultListAction_SearchConditions"] is PackageSearchConditions)
            {
                // 戻るボタンの場合は、前回と同じ条件で取得
                serchCondition = Session["PackageExecuteResultListAction_SearchConditions"] as PackageSearchConditions;
                // The stored TableParameters are reused too, so returning to the list restores the
                // earlier page, row count and sort, not just the filters. This branch needs both
                // the cookie value "packageexecutelist" and a stored condition of the right type;
                // otherwise the else branch applies.
                tableParameters = serchCondition.TableParameters;
            }
            else
            {
                // A first visit starts at page 1, sorted on column 5 descending, with filters from
                // the request; request values that are absent become empty strings inside
                // PackageSearchConditions.
                tableParameters = new TableParameters(tableViewId, DPMUtility.GetDefaultDisplayCount(), 1, 5, false);
                serchCondition = new PackageSearchConditions(Request["packageDisplayTypeSelect"],
                                                                Request["packageName"],
                                                                Request["macAddr"],
                                                                Request["Search_DateStartDate"],
                                                                Request["Search_DateEndDate"],
                                                                tableParameters);
                // Stored before any combo box or table is built, because the delegate reads it
                // back from Session.
                Session["PackageExecuteResultListAction_SearchConditions"] = serchCondition;
            }

            ///////////////
            // 「表示件数」の生成
            ///////////////
            jsonObjects.Add("packageDisplayCountCombBox",
                            DPMUtility.CreateDisplayCountCombBox("packageDisplayCountCombBox", tableParameters.MaxRows));

            ///////////////
            // 「パッケージ種別」の生成
            ///////////////
            jsonObjects.Add("packageDisplayTypeCombBox",
                            CommonUtility.CreateActionCombBox("packageDisplayTypeSelect",
                                                              GetPackageTypeArray(),
                                                              GetPackageTypeValues(),
                                                              ((int)serchCondition.PackageKind).ToString()));

            ///////////////
            // 「検索条件」の生成
            ///////////////
            jsonObjects.Add("startdate", serchCondition.StartDate);
            // Filters are echoed back from the stored condition, so a restored search shows the
            // same values it queries with.
            jsonObjects.Add("enddate", serchCondition.EndDate);
            jsonObjects.Add("packageName", serchCondition.PackageName);
            jsonObjects.Add("macAddress", serchCondition.MacAddress);

            // Called last, after the condition is in Session, because the table delegate reads the
            // filters from there.
            ResponsePackageExecuteResult(TableViewOperation.Init, jsonObjects, tableParameters);

            logger.DebugFormat("Exit : {0}.PageInit", this.GetType().Name);
        }

        /// <summary>
        /// パッケージ適用結果テーブル生成
        /// </summary>
        /// <param name="tableViewOperation"></param>
        /// <param name="tableViewId"></param>
        /// <param name="maxRows"></param>
        /// <param name="currentPage"></param>
        /// <param name="sortColumn"></param>
        /// <param name="isAsc"></param>
        /// <returns></returns>
        private SSCTableView CreatePackageExecuteResultTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            logger.DebugFormat("Enter : {0}.CreatePackageExecuteResultTableViewDelegate", this.GetType().Name);

            // Precondition: every caller has stored a PackageSearchConditions under this key
            // beforehand, and the value is used without a null check.
            PackageSearchConditions serchCondition = Session["PackageExecuteResultListAction_SearchConditions"] as PackageSearchConditions;

            // The kind is passed on as its numeric string, which the constructor converts back to
            // PackageKind; for example, a kind with value 2 travels as "2".
            int packageDispSelectValue = (int)serchCondition.PackageKind;
            serchCondition = new PackageSearchConditions(packageDispSelectValue.ToString(),
                                                         serchCondition.PackageName,
                                                         serchCondition.MacAddress,
                                                         serchCondition.StartDate,
                                                         serchCondition.EndDate,
                                                         new TableParameters(tableViewId, maxRows, currentPage, sortColumn, isAsc));
            // Replaces the stored condition with the same filters plus the page, sort and row
            // count of this call, so a later "show" through the back path restores the state last
            // displayed.
            Session["PackageExecuteResultListAction_SearchConditions"] = serchCondition;

            // These values, together with the requested sort column and direction, go to
            // GetCurrentColumnSortKey, whose result is the sort key the API call receives.
            int[] tableColumnIndex = { 2, 3, 5, 15, 16, 9, 17 };
            int selectedColumnIndex = DPMUtility.GetCurrentColumnSortKey(tableColumnIndex, sortColumn, isAsc);//indexに渡すsavedtableの添え字
            // Start position of the requested page, derived by GetBeginNumber from rows per page
            // and page number.
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);

            // API コール
            PackageExeResultListInfo packageInfos = DpmAPIManager.GetAPI(Session.SessionID).Package.GetPackageExecuteResultList((int)tableViewOperation, selectedColumnIndex, maxRows, beginNumber, (int)serchCondition.PackageKind, serchCondition.PackageName, serchCondition.MacAddress, serchCondition.StartDate, serchCondition.EndDate);

            // テーブルモデル作成
            PackageListTableModel tableModel = new PackageListTableModel(parentID, this);
            // Row ids come from SetRowId over the same list, so each id lines up with the object
            // at the same position; a null list makes SetRowId throw.
            tableModel.SetObjects(packageInfos.PackageInfoList.ToArray(),SetRowId(packageInfos.PackageInfoList));

            // Eight labels and eight widths in the same order as the model's column list; the
            // widths add up to 100% (11+15+13+15+19+11+11+5).
            tableModel.head = DPMUtility.CreateTableHeadRow(new string[] { GetLocalResourceObjectWithoutTransliteration("Text_MachineName") as string,
                                                                            GetLocalResourceObjectWithoutTransliteration("Text_MAC") as string, 
                                                                            GetLocalResourceObjectWithoutTransliteration("Text_ScenarioName") as string,
                                                                            GetLocalResourceObjectWithoutTransliteration("Text_PackageName") as string,
                                                                            GetLocalResourceObjectWithoutTransliteration("Text_PackageType") as string,
                                                                            GetLocalResourceObjectWithoutTransliteration("Text_ExecuteTime") as string,
                                                                            GetLocalResourceObjectWithoutTransliteration("Text_PKGResult") as string,
                                                                            GetLocalResourceObjectWithoutTransliteration("Text_Detail") as string }, 
                                                            new string[] { "11%", "15%", "13%", "15%", "19%", "11%", "11%", "5%" });

            // ソート実行
            tableModel.Sort(sortColumn, isAsc);

            // The model holds only this page's rows, sorted just above by sortColumn and isAsc,
            // while the API's TotalCount is passed alongside maxRows and currentPage.
            SSCTableView tableView = DPMUtility.CreateSSCTableView(
                                                tableModel,
                                                maxRows,
                                                packageInfos.TotalCount,
                                                currentPage);

            CommonUtility.SaveDetailTableView(tableView, tableViewId);

            logger.DebugFormat("Exit : {0}.CreatePackageExecuteResultTableViewDelegate", this.GetType().Name);
            return tableView;
        }

        /// <summary>
        /// テーブル生成
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="serializerData"></param>
        /// <param name="parameters"></param>
        private void ResponsePackageExecuteResult(TableViewOperation operation, Hashtable serializerData, TableParameters parameters)
        {
            logger.DebugFormat("Enter : {0}.ResponsePackageExecuteResult", this.GetType().Name);
            // Wraps the builder in the delegate type and registers it under the table id, so the
            // handler saved for this table is the same method that builds the first page here.
            TableMultiPageSortDelegate clientDelegate = new TableMultiPageSortDelegate(CreatePackageExecuteResultTableViewDelegate);

            DPMUtility.SaveTableViewHandler(tableViewId, clientDelegate, null);

            // The first page is built directly with the caller's parameters, which also writes
            // them into the stored condition.
            SSCTableView tableView = CreatePackageExecuteResultTableViewDelegate(
                                                    operation,
                                                    tableViewId,
                                                    parameters.MaxRows,
                                                    parameters.CurrentPage,
                                                    parameters.SortColumn,
                                                    parameters.IsAsc);

            // Hashtable.Add throws if the key already exists, so callers must not put an entry
            // named "packagelisttable" in serializerData.
            serializerData.Add(tableViewId, tableView);

            // The whole response body is this JSON text.
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));

            logger.DebugFormat("Exit : {0}.ResponsePackageExecuteResult", this.GetType().Name);
        }

        /// <summary>
        /// パッケージ種別バインド用
        /// </summary>
        /// <returns></returns>
        private string[] GetPackageTypeArray()
        {
            logger.DebugFormat("Enter : {0}.GetPackageTypeArray", this.GetType().Name);
            // Builds combo box labels from the fields of PackageKind in field order, looking each
            // one up as "Text_PackageType_" plus the field name.
            List<string> packageTypeArray = new List<string>();
            FieldInfo[] fieldInfo = typeof(PackageKind).GetFields();
            // The field at index 0 is never offered as a choice.
            for (int i = 1; i < fieldInfo.Length; i++)
            {
                string resourceKey = "Text_PackageType_" + fieldInfo[i].Name;
                // AfterDownload and AfterInstall are listed only when IsDraviriaEdtion returns
                // false; GetPackageTypeValues applies the same test, so labels and values stay
                // paired one to one.
                if (PackageKind.AfterDownload.ToString().Equals(fieldInfo[i].Name)
                    || PackageKind.AfterInstall.ToString().Equals(fieldInfo[i].Name))
                {
                    // Draviria 版以外のとき
                    if (false == ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
                    {
                        packageTypeArray.Add(GetLocalResourceObjectWithoutTransliteration(resourceKey) as string);
                    }
                }
                else
                {
                    packageTypeArray.Add(GetLocalResourceObjectWithoutTransliteration(resourceKey) as string);
                }
            }
            logger.DebugFormat("Exit : {0}.GetPackageTypeArray", this.GetType().Name);
            return packageTypeArray.ToArray();
        }

        /// <summary>
        /// パッケージ種別 選択値用
        /// </summary>
        /// <returns></returns>
        private string[] GetPackageTypeValues()
        {
            logger.DebugFormat("Enter : {0}.GetPackageTypeValues", this.GetType().Name);
            // Returns option values that match GetPackageTypeArray entry for entry; PageInit
            // selects the option whose value equals the stored kind's number.
            List<string> packageTypeArray = new List<string>();
            FieldInfo[] fieldInfo = typeof(PackageKind).GetFields();
            for (int i = 1; i < fieldInfo.Length; i++)
            {
                if (PackageKind.AfterDownload.ToString().Equals(fieldInfo[i].Name)
                    || PackageKind.AfterInstall.ToString().Equals(fieldInfo[i].Name))
                {
                    // Draviria 版以外のとき
                    if (false == ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
                    {
                        // The value is the field position minus one; for example, the field at
                        // index 3 gives "2". The PackageSearchConditions constructor parses it
                        // back to a PackageKind, so field positions and numeric enum values must
                        // correspond.
                        packageTypeArray.Add((i - 1).ToString());
                    }
                }
                else
                {
                    // Values come from the position, not from a running count, so hiding
                    // AfterDownload and AfterInstall leaves gaps instead of renumbering the later
                    // kinds.
                    packageTypeArray.Add((i - 1).ToString());
                }
            }
            logger.DebugFormat("Exit : {0}.GetPackageTypeValues", this.GetType().Name);
            return packageTypeArray.ToArray();
        }

        /// <summary>
        /// RowId配列
        /// </summary>
        /// <param name="packageList"></param>
        /// <returns></returns>
        private string[] SetRowId(IList<PackageExecuteResult> packageList)
        {
            // A null list is rejected with InternalOperationException.ArgumentError instead of
            // producing an empty array.
            if (null == packageList)
            {
                throw InternalOperationException.ArgumentError;
            }

            List<string> stringList = new List<string>();
            foreach(PackageExecuteResult info in packageList)
            {
                // One id per row in list order, made of IndexNo and ClientID joined by a colon;
                // for example, IndexNo 12 and ClientID "C01" give "12:C01".
                stringList.Add(info.IndexNo + ":" + info.ClientID);
            }
            return stringList.ToArray();
        }

        /// <summary>
        /// 詳細ボタンでフレームを生成するパラメータのパラメータを指定 
        /// </summary>
        /// <param name="url"></param>
        /// <param name="actionUrl"></param>
        /// <param name="id"></param>
        /// <param name="indexNo"></param>
        /// <returns></returns>
        public static string GetOpenSettingViewUrl(string url, string actionUrl, string id, int indexNo)
        {
            // Parameters for the detail frame: action "show", the node id, and the result's
            // IndexNo under Param_PackageIndexNo.
            KeyValuePair<string, object>[] Params = new KeyValuePair<string, object>[]
            {   
                new KeyValuePair<string, object>("action", "show"),
                new KeyValuePair<string, object>("id", id),
                new KeyValuePair<string, object>(Param_PackageIndexNo, indexNo)
            };
            // The same array is given for both parameter sets of SettingViewParameter; its
            // ToJavaScript text becomes the click handler of a detail link.
            SettingViewParameter parameter = new SettingViewParameter(url, actionUrl, Params, Params);
            return parameter.ToJavaScript();
        }

        /// <summary>
        /// テーブル生成用クラス
        /// </summary>
        private class PackageListTableModel : SSCTableModel
        {
            private SSCPage page = null;
            private string backupFolder = string.Empty;
            private string parentID = string.Empty;

            /// <summary>
            /// The base gets the column count from tableColList (8) and the Sort model type; page
            /// is kept for resource lookups in type cells, and parentID for detail links.
            /// </summary>
            public PackageListTableModel(string parentID, SSCPage page)
                : base(tableColList.Length, TableModelType.Sort)
            {
                this.page = page;
                this.parentID = parentID;
            }

            /// <summary>
            /// Turns one PackageExecuteResult into the cell for a column index, mapping the index
            /// to a name through tableColList, so the index order must match the header labels
            /// built in the page.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();

                PackageExecuteResult packageInfo = obj as PackageExecuteResult;

                string colName = tableColList[column];

                switch (colName)
                {
                    case COL_MACHINENAME:
                        {
                            // Text columns use the same string for display and sort value, so
                            // sorting compares the shown text.
                            cell = DPMUtility.CreateTextSortCell(packageInfo.MachineName, packageInfo.MachineName);
                            break;
                        }
                    case COL_MACADDRESS:
                        {
                            cell = DPMUtility.CreateTextSortCell(packageInfo.MacAddress, packageInfo.MacAddress);
                            break;
                        }
                    case COL_SCENARIONAME:
                        {
                            cell = DPMUtility.CreateTextSortCell(packageInfo.ScenarioName, packageInfo.ScenarioName);
                            break;
                        }
                    case COL_PACKAGENAME:
                        {
                            cell = DPMUtility.CreateTextSortCell(packageInfo.PackageName, packageInfo.PackageName);
                            break;
                        }
                    case COL_PACKAGETYPE:
                        {
                            cell = CreatePackageTypeCell(page, packageInfo.PackageType);
                            break;
                        }
                    case COL_EXECUTETIME:
                        {
                            // Execute time also sorts by its text, because the sort value passed
                            // is the same string that is displayed.
                            cell = DPMUtility.CreateTextSortCell(packageInfo.ExecuteTime, packageInfo.ExecuteTime);
                            break;
                        }
                    case COL_PACKAGERESULT:
                        {
                            cell = DPMUtility.CreateTextSortCell(packageInfo.ExecuteStatus, packageInfo.ExecuteStatus);
                            break;
                        }
                    case COL_DETAIL:
                        {
                            string onClickStr = string.Empty;

                            // Each detail link opens the detail view for this result's IndexNo
                            // under the node id of the list page.
                            onClickStr = Resource_View_Action_PackageExecuteResultListAction.GetOpenSettingViewUrl("Resource/View/PackageExecuteResultDetail.aspx", "Resource/View/Action/PackageExecuteResultDetailAction.aspx", parentID, packageInfo.IndexNo);
                            cell = SSCTableCell.CreateAlignCenterLinkCell(Resources.Messages.Text_DetailLink, onClickStr);

                            // The alt text is the detail message, kept separate from the link
                            // label Text_DetailLink.
                            cell.alt = Resources.Messages.Text_Detail;
                            break;
                        }
                    // An unknown column name leaves the new, empty cell unchanged.
                    default: break;
                }
                return cell;
            }

            /// <summary>
            /// 適用モジュール種別[テキスト]セル作成メソッド
            /// </summary>
            /// <param name="page"></param>
            /// <param name="packageType"></param>
            /// <returns></returns>
            private static SSCTableCell CreatePackageTypeCell(SSCPage page, PackageCreateKind packageType)
            {
                logger.DebugFormat("Enter : {0}.CreatePackageTypeCell", page.GetType().Name);

                string resultValue = string.Empty;
                // Maps the result's PackageCreateKind to a label from the global Messages
                // resources; several kinds share one label.
                switch (packageType)
                {
                    case PackageCreateKind.HotFix:
                        {
                            resultValue = (string)page.GetGlobalResourceObject("Messages", "Text_PackageType_Hotfix");
                            break;
                        }
                    case PackageCreateKind.SP:
                        {
                            resultValue = (string)page.GetGlobalResourceObject("Messages", "Text_PackageType_SP");
                            break;
                        }
                    case PackageCreateKind.LinuxPatch:
                        {
                            resultValue = (string)page.GetGlobalResourceObject("Messages", "Text_PackageType_LinuxPatch");
                            break;
                        }
                    // AfterDownload and AfterInstall both show the Application label, so the two
                    // cannot be told apart in this column.
                    case PackageCreateKind.AfterDownload:
                    case PackageCreateKind.AfterInstall:
                        {
                            resultValue = (string)page.GetGlobalResourceObject("Messages", "Text_PackageType_Application");
                            break;
                        }
                    // Both file send directions show the same file transfer label.
                    case PackageCreateKind.FileSendToServer:
                    case PackageCreateKind.FileSendToClient:
                        {
                            resultValue = (string)page.GetGlobalResourceObject("Messages", "Text_PackageType_FileTrans");
                            break;
                        }

                    // None and any unlisted value show the invalid-value text and log a warning
                    // instead of failing the row.
                    case PackageCreateKind.None:
                    default:
                        {
                            // パラメ1：メッセージ
                            resultValue = Resources.Messages.Text_InvaildValue;
                            // パラメ2：発生モジュールのソースコードファイル名
                            logger.Warn("type is wrong. : Resource_View_Action_PackageExecuteResultListAction.CreatePackageTypeCell");
                            break;
                        }
                }

                // パラメ1：定義体
                // パラメ2：テキスト
                // パラメ3：ソート値
                SSCTableCell cell = SSCTableCell.CreateTextCell(resultValue);
                // Text and sort value are both the label, so this column sorts by the localized
                // label rather than by the kind's number.
                cell.text = resultValue;
                cell.SetSortValue(resultValue);
                logger.DebugFormat("Exit : {0}.CreatePackageTypeCell", page.GetType().Name);
                return cell;
            }

            // 定義済みの値
            private const string COL_MACHINENAME = "MachineName";
            private const string COL_MACADDRESS = "MacAddress";
            private const string COL_SCENARIONAME = "ScenarioName";
            private const string COL_PACKAGENAME = "PackageName";
            private const string COL_PACKAGETYPE = "Type";
            private const string COL_EXECUTETIME = "ExecuteTime";
            private const string COL_PACKAGERESULT = "PackageResult";
            private const string COL_DETAIL = "Detail";

            /// <summary>
            /// Column order of the table: ConvertToCell resolves indexes through it and the base
            /// constructor takes its length, so adding a column here also needs a header label and
            /// a width in the page.
            /// </summary>
            private static string[] tableColList = { COL_MACHINENAME, COL_MACADDRESS, COL_SCENARIONAME, COL_PACKAGENAME, COL_PACKAGETYPE, COL_EXECUTETIME, COL_PACKAGERESULT, COL_DETAIL };
        }

        /// <summary>
        /// 適用結果検索条件クラス
        /// </summary>
        private class PackageSearchConditions
        {
            /// <summary>
            /// Left at the default PackageKind value when the kind string is empty or cannot be
            /// converted.
            /// </summary>
            private PackageKind packageKind;
            private string startDate = string.Empty;
            private string endDate = string.Empty;
            private string packageName = string.Empty;
            private string macAddress = string.Empty;
            private TableParameters tableParameters;

            /// <summary>
            /// The properties are read-only, so a condition never changes after construction;
            /// callers store a new instance to change filters or paging.
            /// </summary>
            public PackageKind PackageKind { get { return packageKind; } }
            public string StartDate { get { return startDate; } }
            public string EndDate { get { return endDate; } }
            public string PackageName { get { return packageName; } }
            public string MacAddress { get { return macAddress; } }
            public TableParameters TableParameters { get { return tableParameters; } }

            public PackageSearchConditions(string packageKind, string packageName, string macAddress, string startDate, string endDate, TableParameters tableParameters)
            {
                // A null or empty kind skips conversion and keeps the default kind.
                if (!string.IsNullOrEmpty(packageKind))
                {
                    try
                    {
                        //パッケージ種別
                        this.packageKind = (PackageKind)CommonUtility.ConvertStringToEnum(typeof(PackageKind), packageKind);
                    }
                    catch
                    {
                        // A failed conversion is only logged; the condition is still built with
                        // the default kind.
                        logger.ErrorFormat("PackageSearchConditions : failed convert string({0}) to PackageKind type.", packageKind);
                    }
                }

                //開始
                if (!string.IsNullOrEmpty(startDate))
                {
                    // Null or empty inputs keep string.Empty, so every filter property is
                    // non-null.
                    this.startDate = startDate;
                }
                //終了
                if (!string.IsNullOrEmpty(endDate))
                {
                    this.endDate = endDate;
                }
                //パッケージ名
                if (!string.IsNullOrEmpty(packageName))
                {
                    this.packageName = packageName;
                }
                //MACアドレス
                if (!string.IsNullOrEmpty(macAddress))
                {
                    this.macAddress = macAddress;
                }
                //表示件数
                this.tableParameters = tableParameters;
            }
        }
    }
}
