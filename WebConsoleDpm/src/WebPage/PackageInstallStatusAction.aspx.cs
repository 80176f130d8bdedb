/*
 * Serves the asynchronous requests behind the package install status screen. It picks its work
 * from the action request value and answers most requests with a JSON hashtable. For show and
 * refresh it asks the package API twice for one package: once with a one-row limit just for the
 * summary counts, and once for the current page of per-computer rows. The list's paging delegate
 * and image name are saved under a table ID so later page and sort requests can rerun it. CSV
 * export runs as three separate requests that share state through one fixed request key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using log4net;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using Caltetix.Dpm.Model;
using System.Web.SessionState;

namespace WebConsole.Dpm.WebPage
{
    public class Resource_View_Action_PackageInstallStatusAction : SSCPage, IRequiresSessionState
    {
        private static readonly ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Profile
        /// </summary>
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        /// <summary>
        /// ApplicationInstance
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Builds the summary key/value table: package ID, total computers, then installed, not
        /// installed, not fit and unknown counts, all read from the list's Status. Any object that
        /// is not a PackageClientList yields an empty row array.
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            private SSCPage page;

            private string packageId = string.Empty;

            public BaseInfoTableModel(SSCPage page, string packageId)
            {
                this.page = page;
                this.packageId = packageId;
            }

            /// <summary>
            /// 获得封装的标准对象并转换为 SSCTableRow 数组
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> tableRows = new List<SSCTableRow>();
                if (obj is PackageClientList)
                {
                    PackageClientList clientList = obj as PackageClientList;
                    PackageStatus status = clientList.Status;

                    // The package ID row shows the value passed in by the page, not anything read
                    // from the list, so it appears even when the list holds no computer rows.
                    tableRows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObjectWithoutTransliteration("Text_PackageID"), packageId));
                    tableRows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObjectWithoutTransliteration("Text_ComputerCount"), status.AllComputer.ToString()));
                    tableRows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_PkgStatus_Apply, status.InstalledCount.ToString()));
                    tableRows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_PkgStatus_NotApply, status.NotInstalledCount.ToString()));
                    tableRows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_PkgStatus_NotFit, status.NotFitCount.ToString()));
                    tableRows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_PkgStatus_Unkown, status.UnKnownCount.ToString()));
                }
                return tableRows.ToArray();
            }
        }

        /// <summary>
        /// Turns one PackageClientInfo into the four list cells; the column order here must match
        /// rowHeads and rowWidth in PKGTableDelegateMethod and the CSV header order.
        /// </summary>
        private class PkgInstallStatusTableModel : SSCTableModel
        {
            public PkgInstallStatusTableModel(int columnCount) : base(columnCount, TableModelType.Normal) { }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();

                //"グループ名", "コンピュータ名", "MACアドレス", "適用状態"
                PackageClientInfo item = obj as PackageClientInfo;

                switch (column)
                {
                    case 0:
                        cell = DPMUtility.CreateTextSortCell(item.GroupName, item.GroupName);
                        break;
                    case 1:
                        // An empty computer name falls back to the host name, the same rule the
                        // CSV export uses, so screen and file show the same name.
                        string name = string.IsNullOrEmpty(item.ComputerName) ? item.HostName : item.ComputerName;
                        cell = DPMUtility.CreateTextSortCell(name, name);
                        break;
                    case 2:
                        cell = DPMUtility.CreateTextSortCell(item.MacAddress, item.MacAddress);
                        break;
                    case 3:
                        cell = PackageUtility.CreateAppStatusCell(item.Installed);
                        break;
                }

                // A column outside 0 to 3 returns the blank cell created at the start.
                return cell;
            }
        }

        #region  ==　获取 导出数据 用 event　=======

        /// <summary>
        /// The export arrives as three separate HTTP requests: PrepareExportData, then
        /// QueryIsExportReady polls, then export sends the file. Each step builds a new instance
        /// with the same key string, so that key is what ties them together; only the prepare step
        /// sets ImageName, the one value GetDataCore needs.
        /// </summary>
        private class RequestPackageInstallStatusResultLogData : AsynchronousRequestData
        {
            private string imageName;
            public RequestPackageInstallStatusResultLogData(string sessionKey) : base(sessionKey) { }

            /// <summary>
            /// 获取数据的方法
            /// </summary>
            /// <returns>要导出保存的数据</returns>
            public override object GetDataCore(object parameter)
            {
                // Uses the parameter as the key for DpmAPIManager.GetAPI, as Page_Load does with
                // the session ID, and passes a 40000 row limit, so the file holds at most that
                // many computers.
                return DpmAPIManager.GetAPI(parameter.ToString()).Package.GetPackageInstallStatus(imageName, 0, 40000, 1, 1);
            }

            public string ImageName
            {
                get { return imageName; }
                set { imageName = value; }
            }

            /// <summary>
            /// 响应数据的方法
            /// </summary>
            /// <param name="data">要导出保存的数据</param>
            public override void ResponseDataCore(object data)
            {
                PackageClientList clientList = data as PackageClientList;
                if (clientList == null)
                    clientList = new PackageClientList();

                StringBuilder csvBuilder = new StringBuilder();
                // Header names use the same resource texts and order as the on-screen columns;
                // every field is wrapped in double quotes and every line ends in CRLF.
                csvBuilder.Append("\""); csvBuilder.Append(Resources.Messages.Text_GroupName); csvBuilder.Append("\"");
                csvBuilder.Append(","); csvBuilder.Append("\""); csvBuilder.Append(Resources.Messages.Text_MachineName); csvBuilder.Append("\"");
                csvBuilder.Append(","); csvBuilder.Append("\""); csvBuilder.Append(Resources.Messages.Text_MACAddress); csvBuilder.Append("\"");
                csvBuilder.Append(","); csvBuilder.Append("\""); csvBuilder.Append(Resources.Messages.Text_Applied); csvBuilder.Append("\"");
                csvBuilder.Append("\r\n");
                foreach (PackageClientInfo info in clientList.PackageClientInfo)
                {
                    string computerName = string.IsNullOrEmpty(info.ComputerName) ? info.HostName : info.ComputerName;
                    string status = string.Empty;
                    // Maps the status to the same texts used in the summary table; any value other
                    // than Yes, No or NotFit is written as unknown.
                    switch (info.Installed)
                    {
                        case PackageInstalledStatusKind.Yes:
                            status = Resources.Messages.Text_PkgStatus_Apply;
                            break;
                        case PackageInstalledStatusKind.No:
                            status = Resources.Messages.Text_PkgStatus_NotApply;
                            break;
                        case PackageInstalledStatusKind.NotFit:
                            status = Resources.Messages.Text_PkgStatus_NotFit;
                            break;
                        default:
                            status = Resources.Messages.Text_PkgStatus_Unkown;
                            break;
                    }

                    csvBuilder.Append("\""); csvBuilder.Append((info.GroupName ?? string.Empty).Replace("\"", "\"\"")); csvBuilder.Append("\"");
                    csvBuilder.Append(","); csvBuilder.Append("\""); csvBuilder.Append((computerName ?? string.Empty).Replace("\"", "\"\"")); csvBuilder.Append("\"");
                    csvBuilder.Append(","); csvBuilder.Append("\""); csvBuilder.Append((info.MacAddress ?? string.Empty).Replace("\"", "\"\"")); csvBuilder.Append("\"");
                    csvBuilder.Append(","); csvBuilder.Append("\""); csvBuilder.Append(status); csvBuilder.Append("\"");
                    csvBuilder.Append("\r\n");
                }

                DPMUtility.ExportCSVFile("PackageInstallStatus.csv", csvBuilder.ToString());
            }
        }

        #endregion

        #region ==　画面处理　===========================

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            Hashtable serializerData = new Hashtable();

            // The decoded packageid value serves both as the API image name and as the package ID
            // shown in the summary table.
            string imageName = DPMUtility.GetStringByBase64Code(Request["packageid"]);
            // Only show and refresh fill serializerData; the three export actions return early and
            // write no JSON, and an unknown action logs a warning and writes the empty hashtable
            // as JSON.
            switch (Request["action"])
            {
                case "show":
                    #region 画面初期表示时の処理です
                    // Show builds the full first reply: breadcrumb path, summary table from a
                    // status request limited to one row (only its Status counts are read), the
                    // first page of the per-computer list, the display count box and the
                    // license-based action menu.
                    string title = Resources.Message.DPM.Global.Title_PackageInstallStatus;
                    DPMUtility.GetOpenSettingViewUrl(
                        "Resource/View/PackageList.aspx",
                        "Resource/View/Action/PackageListAction.aspx",
                        Request["id"]);

                    serializerData.Add("nodepath",
                        DPMUtility.GetNodepath(Request["id"], title, "void(0)"));

                    //包详细信息的取得
                    PackageClientList pckClientInfo = DpmAPIManager.GetAPI(Session.SessionID).Package.GetPackageInstallStatus(imageName, 0, 1, 0, 0);
                    //包安装状况信息的取得
                    InitBaseInfoTable(serializerData, pckClientInfo, this, imageName);

                    //集团名和安装状态信息的获取
                    InitInstallStatusTable(serializerData, imageName);

                    serializerData.Add("DisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));

                    //获取画面右上角动作菜单项目
                    SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "PackageInstallStatus", "Configuration", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("ConfigurationMenu", configurationMenu);
                    #endregion
                    break;
                // Refresh repeats show's two data loads but leaves out nodepath, the display count
                // box and the menu, so the reply carries only the two tables.
                case "refresh":
                    #region 更新画面信息时的处理
                    //包详细信息的取得
                    PackageClientList pckClientInfo1 = DpmAPIManager.GetAPI(Session.SessionID).Package.GetPackageInstallStatus(imageName, 0, 1, 0, 0);
                    //包安装状况信息的取得
                    InitBaseInfoTable(serializerData, pckClientInfo1, this, imageName);
                    //集团名和安装状态信息的获取
                    InitInstallStatusTable(serializerData, imageName);
                    #endregion
                    break;
                case "PrepareExportData":
                    #region 准备导出数据处理
                    RequestPackageInstallStatusResultLogData requestPackageInstallStatusResultData
                        = new RequestPackageInstallStatusResultLogData("PackageInstallStatusResultListAction_ExportData");
                    requestPackageInstallStatusResultData.ImageName = imageName;
                    // The session ID given here is what GetDataCore later receives as its
                    // parameter for choosing the API instance.
                    requestPackageInstallStatusResultData.PerpareData(Session.SessionID);
                    logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
                    return;
                #endregion
                case "QueryIsExportReady":
                    #region 查询导出数据是否已经准备完成
                    requestPackageInstallStatusResultData = new RequestPackageInstallStatusResultLogData("PackageInstallStatusResultListAction_ExportData");
                    requestPackageInstallStatusResultData.QueryIsReady();
                    logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
                    return;
                #endregion
                case "export":
                    #region 响应导出数据请求的处理
                    requestPackageInstallStatusResultData = new RequestPackageInstallStatusResultLogData("PackageInstallStatusResultListAction_ExportData");
                    requestPackageInstallStatusResultData.ResponseData();
                    logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
                    return;
                #endregion
                default:
                    #region 出错时处理
                    logger.Warn("Request[\"action\"] is error.");
                    #endregion
                    break;
            }
            #region 返回数据
            // Only show, refresh and unrecognised actions reach this write.
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            #endregion
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// 初始化 一览表示制作
        /// </summary>
        private void InitBaseInfoTable(Hashtable serializerData, PackageClientList pckClientInfo, SSCPage page, string packageId)
        {
            // Wraps the summary model in an object table view stored under the key
            // baseinformationtable in the JSON reply.
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);
            BaseInfoTableModel tableModel = new BaseInfoTableModel(page, packageId);
            tableModel.SetObject(pckClientInfo);
            SSCObjectTableView objectTableView = new SSCObjectTableView();
            objectTableView.tableModel = tableModel;
            serializerData.Add("baseinformationtable", objectTableView);
            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
        }

        /// <summary>
        /// 初始化 一览表示制作
        /// </summary>
        public void InitInstallStatusTable(Hashtable serializerData, string imageName)
        {
            logger.DebugFormat("Enter : {0}.InitInstallStatusTable", this.GetType().Name);

            //テーブルデリゲートの取得
            TableMultiPageSortDelegate tableView = PKGTableDelegateMethod;
            object[] parameter = new object[1];
            parameter[0] = imageName;
            // The handler and its image name must be saved before PKGTableDelegateMethod runs,
            // because that method reads the image name back through GetTableViewParameters under
            // this same table ID instead of taking it as an argument.
            DPMUtility.SaveTableViewHandler("PackageInstallStatusListTable", tableView, parameter);

            //表の設定を開始する
            TableParameters tableParameters = new TableParameters("PackageInstallStatusListTable",
                                                        DPMUtility.GetDefaultDisplayCount(),
                                                        1,
                                                        0, true);
            // First render runs as a ChangePage operation with the default row count, page 1, sort
            // column 0 and ascending order.
            SSCTableView table = PKGTableDelegateMethod(TableViewOperation.ChangePage, 
                                                        "PackageInstallStatusListTable",
                                                        tableParameters.MaxRows,
                                                        tableParameters.CurrentPage,
                                                        tableParameters.SortColumn,
                                                        tableParameters.IsAsc);

            serializerData.Add("PackageInstallStatusListTable", table);
            logger.DebugFormat("Exit : {0}.InitInstallStatusTable", this.GetType().Name); 
        }

        /// <summary>
        /// 获得包安装状态用 ssctable 的静态方法
        /// </summary>
        /// <param name="tableViewId">要操作的表格</param>
        /// <param name="maxRows">最大行数</param>
        /// <param name="currentPage">当前页</param>
        /// <param name="sortColumn">要排列的行号</param>
        /// <param name="isAsc">是否升序</param>
        private static SSCTableView PKGTableDelegateMethod(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            // One server sort key per displayed column in column order: group, computer, MAC and
            // status map to 1, 2, 3 and 6. GetCurrentColumnSortKey picks from these using
            // sortColumn and isAsc, so sorting column 3 draws on entry 6.
            int[] sortColumns = { 1, 2, 3, 6 };
            int currentColumnSortKey = DPMUtility.GetCurrentColumnSortKey(sortColumns, sortColumn, isAsc);
            int beginNum = DPMUtility.GetBeginNumber(maxRows, currentPage);
            object[] parameters = DPMUtility.GetTableViewParameters(tableViewId) as object[];
            string imageName = parameters[0] as string;
            // The method is static, so the session comes from HttpContext.Current; this lets the
            // saved delegate run on later paging and sort requests. The operation enum reaches the
            // API as an int, and beginNum is derived from maxRows and currentPage.
            PackageClientList clientList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Package.GetPackageInstallStatus(imageName, (int)tableViewOperation, maxRows, beginNum, currentColumnSortKey);

            SSCTableView tableView = new SSCTableView();
            SSCTableModel tableModel = null;

            tableModel = new PkgInstallStatusTableModel(4);
            string[] rowHeads = { Resources.Messages.Text_GroupName, Resources.Messages.Text_MachineName, Resources.Messages.Text_MACAddress, Resources.Messages.Text_Applied };
            string[] rowWidth = null;

            // The four widths add up to 100% and follow the column order of rowHeads.
            rowWidth = new string[] { "20%", "20%", "40%", "20%" };
            tableModel.head = DPMUtility.CreateTableHeadRow(rowHeads, rowWidth);

            //通过 ssctablemodel 通过列数获取封装数据库的对象
            tableModel.SetObjects(clientList.PackageClientInfo);
            //执行列排序处理
            tableModel.Sort(sortColumn, isAsc);

            // The API returns only one page, which Sort then orders locally; the pager total comes
            // from Status.AllComputer rather than from the row count, so page links cover every
            // computer.
            tableView = DPMUtility.CreateSSCTableView(tableModel, maxRows, clientList.Status.AllComputer, currentPage);
            //包的应用详细状态
            //保存设定情报
            CommonUtility.SaveDetailTableView(tableView, tableViewId);
            // SaveDetailTableView stores the built view under the table ID before it is returned.
            return tableView;
        }

        #endregion
    }
}
