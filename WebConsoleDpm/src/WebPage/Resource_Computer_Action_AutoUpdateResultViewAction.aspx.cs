/*
 * Serves the automatic-update result log screen as AJAX actions chosen by the "action" request
 * value. "show" builds the path bar, page-size combo box, menus and the first table page; "delete"
 * clears the log and redraws; "refresh" redraws; and three export steps prepare, poll and download
 * a CSV. Every table reply goes through ResponseAutoUpdateResultLog, which calls the
 * seven-argument CreateAutoUpdateTableViewDelegate for the rows and total count, adds a one-row
 * count table and writes everything as one JSON object. The six-argument overload is the one
 * PageInit registers for later table operations, and Page_Error gives the "export" action its own
 * error path.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using System.Linq;

using Resources;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using WebConsole.Common.Util;
using WebConsole.Common.Serialize;

using WebConsole.Dpm.Util;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_AutoUpdateResultViewAction : SSCPage
    {
        #region log
        private static log4net.ILog logger = DpmLog.WebConsole;

        /// <summary>画面名 ※デバッグログ用</summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_AutoUpdateResultViewAction).Name;
        #endregion log

        /// <summary>
        /// ページ ロード時の処理を行います。
        /// </summary>
        /// <param name="sender">このメソッドを呼び出す要素(Pageクラスのインスタンス)。</param>
        /// <param name="e">イベントデータ。</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            // An action value not listed here, including a missing one, matches no case, so only
            // the enter and exit log lines are produced and nothing is written to the response.
            switch (Request["action"])
            {
                case "show":
                    PageInit();
                    break;
                case "delete":
                    DeleteAutoUpdateResultLog();
                    break;
                // Export is split over three requests, and each builds its own RequestExportData
                // with the same key string; keep the three strings identical.
                case "PrepareExportData":
                    // テーブルに表示されているデータをエクスポートする
                    new RequestExportData("AutoUpdateResultViewAction_ExportData").PerpareData(Session.SessionID);
                    break;
                case "QueryIsExportReady":
                    new RequestExportData("AutoUpdateResultViewAction_ExportData").QueryIsReady();
                    break;
                case "export":
                    new RequestExportData("AutoUpdateResultViewAction_ExportData").ResponseData();
                    break;
                // Refresh passes an empty Hashtable, so its reply carries only the list and count
                // tables, and ChangePage is forwarded as the log request kind.
                case "refresh":
                    ResponseAutoUpdateResultLog(new System.Collections.Hashtable(), TableViewOperation.ChangePage);
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        #region default Methods

        /// <summary>
        /// 初期表示を行います。
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);

            // The Hashtable gathers every part of the reply under fixed keys; Add throws on a
            // repeated key, so each key may appear once per request, including the two that
            // ResponseAutoUpdateResultLog adds later.
            System.Collections.Hashtable serializerData = new System.Collections.Hashtable();

            // パスバー表示
            serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));

            // テーブルビュー情報を設定
            TableMultiPageSortDelegate tableViewDelegate = CreateAutoUpdateTableViewDelegate;
            // The method group resolves to the six-argument overload, the one matching the
            // delegate type, and is stored under the same table id that
            // ResponseAutoUpdateResultLog uses for the list table.
            DPMUtility.SaveTableViewHandler("AutoUpdateListTable", tableViewDelegate, null);

            // 表示件数コンボボックス情報を初期化
            serializerData.Add("DisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));

            // Resource選択メニューCell
            SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "AutoUpdateResultView", "Configuration"
                , CurrentLicenseValue, Resources.Messages.ResourceManager);
            // Both menus come from the same resource group and screen under the current license
            // value and differ only in the menu name, "Configuration" or "Resource".
            serializerData.Add("ConfigurationMenu", configurationMenu);

            SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "AutoUpdateResultView", "Resource"
                , CurrentLicenseValue, Resources.Messages.ResourceManager);
            serializerData.Add("ResourceMenu", resourceMenu);

            // テーブルビューを初期化する
            ResponseAutoUpdateResultLog(serializerData, TableViewOperation.Init);

            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }

        /// <summary>
        /// ログ全消去を行います。
        /// </summary>
        private void DeleteAutoUpdateResultLog()
        {
            logger.DebugFormat("Enter : {0} :: DeleteAutoUpdateResultLog", pageName);

            // The log is cleared through the session's API before the reply is built, so the
            // redraw that follows reads the log after the clear.
            DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.DeleteAUResultLog();

            System.Collections.Hashtable serializerData = new System.Collections.Hashtable();
            // The empty Hashtable means the delete reply, like refresh, has no path bar, combo box
            // or menus; Init maps to the None request kind.
            ResponseAutoUpdateResultLog(serializerData, TableViewOperation.Init);

            logger.DebugFormat("Exit : {0} :: DeleteAutoUpdateResultLog", pageName);
        }

        #endregion default Methods

        /// <summary>
        /// AutoUpdate結果通知ログを応答します。
        /// </summary>
        /// <param name="serializerData">応答用。</param>
        /// <param name="operation">テーブルビューのオペレーション。</param>
        private void ResponseAutoUpdateResultLog(System.Collections.Hashtable serializerData, TableViewOperation operation)
        {
            logger.DebugFormat("Enter : {0} :: ResponseAutoUpdateResultLog", pageName);

            // The same id is the JSON key of the list table, the handler name registered in
            // PageInit and the id the view is saved under in CreateAutoUpdateTableViewDelegate.
            string ID = "AutoUpdateListTable";

            // Only the page size comes from the request ("maxRow", converted by
            // GetTableDisplayCount); the remaining constructor arguments are the constants 1, 0
            // and true.
            TableParameters tableParam = new TableParameters(ID,
                DPMUtility.GetTableDisplayCount(Request["maxRow"]), 1, 0, true);
            int totalCount = 0;

            // リストテーブルビュー情報作成
            SSCTableView auTableView = CreateAutoUpdateTableViewDelegate(operation, ID, tableParam.MaxRows,
                tableParam.CurrentPage, tableParam.SortColumn, tableParam.IsAsc, out totalCount);
            // totalCount has been filled by the call above and is what the base info table shows
            // as the log count.
            serializerData.Add("AutoUpdateListTable", auTableView);

            // 基本情報テーブル
            SSCObjectTableView baseInfoTable = InitBaseInfoTable(totalCount);
            serializerData.Add("baseinformationtable", baseInfoTable);

            // The whole Hashtable is written as one JSON object in the response body, so the
            // client reads every table from it by key.
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat("Exit : {0} :: ResponseAutoUpdateResultLog", pageName);
        }

        /// <summary>
        /// [AutoUpdate結果通知ログ]テーブルビュー情報を作成します。
        /// </summary>
        /// <param name="tableViewOperation">テーブルビュー操作情報。</param>
        /// <param name="tableViewId">テーブルビューID。</param>
        /// <param name="maxRows">最大表示件数。</param>
        /// <param name="currentPage">現在ページ。</param>
        /// <param name="sortColumn">ソートカラム。</param>
        /// <param name="isAsc">昇順のフラグ。</param>
        /// <returns></returns>
        private SSCTableView CreateAutoUpdateTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            // This overload exists to match TableMultiPageSortDelegate, which has no out
            // parameter; it runs the full overload and throws away the total count.
            int totalCount = 0;
            return CreateAutoUpdateTableViewDelegate(tableViewOperation, tableViewId, maxRows, currentPage, sortColumn, isAsc, out totalCount);
        }

        /// <summary>
        /// [AutoUpdate結果通知ログ]テーブルビュー情報を作成します。
        /// </summary>
        /// <param name="tableViewOperation">テーブルビュー操作情報。</param>
        /// <param name="tableViewId">テーブルビューID。</param>
        /// <param name="maxRows">最大表示件数。</param>
        /// <param name="currentPage">現在ページ。</param>
        /// <param name="sortColumn">ソートカラム。</param>
        /// <param name="isAsc">昇順のフラグ。</param>
        /// <param name="totalCount">総件数。</param>
        /// <returns></returns>
        private SSCTableView CreateAutoUpdateTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc, out int totalCount)
        {
            logger.DebugFormat("Enter : {0} :: CreateAutoUpdateTableViewDelegate", pageName);

            // Anything other than ChangePage or Export, including the Init used by "show" and
            // "delete", leaves the request kind as None.
            AutoUpdateLogRequestKind requestKind = AutoUpdateLogRequestKind.None;

            switch (tableViewOperation)
            {
                case TableViewOperation.ChangePage:
                    requestKind = AutoUpdateLogRequestKind.ChangePage;
                    break;
                case TableViewOperation.Export:
                    requestKind = AutoUpdateLogRequestKind.Export;
                    break;
            }

            // The start position for the server query is derived from the page size and the
            // current page by GetBeginNumber.
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);
            // 検索
            AutoUpdateLogListInfo AULogList = DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.GetAULogInfo(requestKind, maxRows, beginNumber);
            // A null reply from the server is logged and replaced by an empty list object, so the
            // table is still built and totalCount comes from that empty object's TotalNum.
            if (AULogList == null)
            {
                logger.WarnFormat("{0} :: CreateAutoUpdateTableViewDelegate, GetAULogInfo is null.", pageName);
                AULogList = new AutoUpdateLogListInfo();
            }

            totalCount = AULogList.TotalNum;

            // テーブル作成
            SSCTableModel model = new AutoListTableModel(5);

            // The five headers, the five widths (adding up to 100%) and the column count of 5
            // given to the model must stay in step with columns 0 to 4 in
            // AutoListTableModel.ConvertToCell.
            string[] headList = new string[] {
                Resources.Messages.Text_Kind,
                Resources.Messages.Text_DateTime,
                Resources.Messages.Text_ComputerName,
                Resources.Messages.Text_MACAddress,
                Resources.Messages.Text_Detail };

            string[] widthList = new string[] { "20%", "20%", "30%", "20%", "10%" };
            model.head = DPMUtility.CreateTableHeadRow(headList, widthList);
            // The records are handed to the model as an array, and their cells are produced by
            // AutoListTableModel.ConvertToCell.
            model.SetObjects(AULogList.AutoUpdateLogInfos.ToArray());

            // TableViewの作成
            SSCTableView auTableView = DPMUtility.CreateSSCTableView(model, maxRows, AULogList.TotalNum, currentPage);
            CommonUtility.SaveDetailTableView(auTableView, tableViewId);

            logger.DebugFormat("Exit : {0} :: CreateAutoUpdateTableViewDelegate", pageName);

            return auTableView;
        }

        /// <summary>
        /// 基本情報テーブルビューを作成して返します。
        /// </summary>
        /// <param name="totalCount">総件数。</param>
        /// <returns>基本情報テーブルビュー。</returns>
        private SSCObjectTableView InitBaseInfoTable(int totalCount)
        {
            // The count is stored boxed as an int, the type ConvertToRows checks for.
            BaseInfoTableModel model = new BaseInfoTableModel();
            model.SetObject(totalCount);
            return new SSCObjectTableView() { tableModel = model };
        }

        /// <summary>
        /// ページのエラー処理を行います。
        /// </summary>
        /// <param name="sender">イベントソース。</param>
        /// <param name="e">イベントデータ。</param>
        protected void Page_Error(object sender, EventArgs e)
        {
            logger.DebugFormat("Enter : {0} :: Page_Error", pageName);

            // Only the export download gets its own handling here, since its response is a CSV
            // file rather than page data; every other action falls back to the base page's error
            // handling.
            if ("export".Equals(Request["action"]))
            {
                Exception lastError = Server.GetLastError();
                // With no recorded error there is nothing to report, so the method returns early
                // and the final exit log line is not written.
                if (lastError == null)
                {
                    logger.DebugFormat("Exit : {0} :: Page_Error because exception is null", pageName);
                    return;
                }

                // A ThreadAbortException is cleared and ignored, with no logging or report.
                if (lastError is System.Threading.ThreadAbortException)
                {
                    Server.ClearError();
                    return;
                }

                // An access failure logs the user out through LogOnManager.DPMLogout and clears
                // the error instead of reporting it.
                if (lastError is UnauthorizedAccessException)
                {
                    LogOnManager.DPMLogout();
                    Server.ClearError();
                    logger.DebugFormat("Exit : {0} :: Page_Error because UnauthorizedAccessException", pageName);
                    return;
                }

                // Any other error is converted to a client exception and pushed onto the shared
                // handler, the server error is cleared, and ExitSSCExceptionByJson then sends the
                // error as JSON.
                SSCExceptionHandler.Instance.Push(DPMUtility.ConvertToClientException(lastError));
                Server.ClearError();
                ExitSSCExceptionByJson(false, false);
            }
            else
            {
                base.Page_Error(sender, e);
            }

            logger.DebugFormat("Exit : {0} :: Page_Error", pageName);
        }

        #region SSCObjectTableView自作モデルクラス

        /// <summary>AutoUpdate結果通知ログの、基本情報テーブル用のモデルクラスです。</summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// テーブルモデルを初期化します。
            /// </summary>
            public BaseInfoTableModel()
            { }

            /// <summary>
            /// オブジェクトからオブジェクトテーブルの行情報を作成します。
            /// </summary>
            /// <param name="obj">オブジェクト。</param>
            /// <returns>オブジェクトテーブルの行情報。</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // Starting at "0" means anything other than a boxed int still yields a count row,
                // with a warning logged; SetObject(42) gives the text "42", while the string "42"
                // gives "0".
                string strCount = "0";

                if (obj is int)
                {
                    strCount = obj.ToString();
                }
                else
                {
                    logger.WarnFormat("{0}.BaseInfoTableModel :: ConvertToRows, Object is Not int Type.", pageName);
                }

                return new List<SSCTableRow>
                {
                    DPMUtility.CreateKeyValueTableRow(Messages.Text_AuLogCount, strCount)
                }.ToArray();
            }
        }

        /// <summary>AutoUpdate結果通知ログの、リストテーブル用のモデルクラスです。</summary>
        public class AutoListTableModel : SSCTableModel
        {
            /// <summary>
            /// テーブルモデルを初期化します。
            /// </summary>
            /// <param name="columnCount">列数。</param>
            public AutoListTableModel(int columnCount)
                : base(columnCount, TableModelType.Array)
            {
            }

            /// <summary>
            /// オブジェクト配列からテーブルのセルを作成します。
            /// </summary>
            /// <param name="obj">対象オブジェクト。</param>
            /// <param name="column">列番号</param>
            /// <returns>指定した行列座標のセル情報。</returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // The cell is created up front, so a column index outside 0 to 4 returns an empty
                // cell rather than null.
                SSCTableCell cell = new SSCTableCell();
                AutoUpdateLogInfo logInfo = obj as AutoUpdateLogInfo;

                switch (column)
                {
                    // 種類
                    case 0:
                        string strKind = string.Empty;
                        // The log type is compared after upper-casing, so "au", "Au" and "AU" all
                        // match; a type other than AU, AUN or ATSET leaves the kind text empty.
                        if (logInfo.LogType.ToUpper().Equals("AU"))
                        {
                            strKind = Resources.Messages.Text_LogKind_AU;
                        }
                        else if (logInfo.LogType.ToUpper().Equals("AUN"))
                        {
                            strKind = Resources.Messages.Text_LogKind_AUN;
                        }
                        else if (logInfo.LogType.ToUpper().Equals("ATSET"))
                        {
                            strKind = Resources.Messages.Text_LogKind_ATSET;
                        }

                        // Index 0 selects the empty first entry of imgList, so a log kind other
                        // than finish, warning or error gets no image; for example LogType "aun"
                        // with StreamWarning gives Text_LogKind_AUN followed by
                        // Text_LogKind_Warning and imgList[2].
                        int imgIndex = 0;
                        if (logInfo.LogKind == AuLogKind.StreamFinish)
                        {
                            imgIndex = 1;
                            strKind += Resources.Messages.Text_LogKind_Finish;
                        }
                        else if (logInfo.LogKind == AuLogKind.StreamWarning)
                        {
                            imgIndex = 2;
                            strKind += Resources.Messages.Text_LogKind_Warning;
                        }
                        else if (logInfo.LogKind == AuLogKind.StreamError)
                        {
                            imgIndex = 3;
                            strKind += Resources.Messages.Text_LogKind_Error;
                        }

                        string[] imgList = new string[] { string.Empty,
                            Resources.Images.Img_Log_Start, Resources.Images.Img_Log_Stop, Resources.Images.Img_Log_Error };

                        cell = SSCTableCell.CreateImageTextCell(strKind, imgList[imgIndex], string.Empty);
                        break;
                    // 日時
                    case 1:
                        // Date and Time are joined with one space and parsed by DateTime.Parse
                        // under the current culture; text it cannot read throws a FormatException.
                        cell = SSCTableCell.CreateDateTimeCell(DateTime.Parse(string.Format("{0} {1}", logInfo.Date, logInfo.Time)));
                        break;
                    // コンピュータ名
                    case 2:
                        cell = SSCTableCell.CreateTextCell(logInfo.ComputerName);
                        break;
                    // MACアドレス
                    case 3:
                        cell = SSCTableCell.CreateTextCell(logInfo.MacAddress);
                        break;
                    // 詳細
                    case 4:
                        // The detail id is the MAC address and the detail index joined by a colon.
                        // It is encoded as a JavaScript string and placed in quotes inside the
                        // showDetail JavaScript call.
                        string id = logInfo.MacAddress + ":" + logInfo.DetailIndex;

                        // The details column is an image cell with no text, using the detail label
                        // as its alt text.
                        cell.type = "image";
                        // JavaScriptStringEncode escapes quotes and backslashes, so characters in
                        // the MAC address or index cannot end the single-quoted literal early.
                        cell.onclick = "javascript:showDetail('" + System.Web.HttpUtility.JavaScriptStringEncode(id) + "')";
                        cell.src = Resources.Images.Img_Property;
                        cell.alt = Resources.Messages.Text_Detail;
                        break;
                }
                return cell;
            }
        }

        #endregion SSCObjectTableView自作モデルクラス

        #region AsynchronousRequestData

        /// <summary>
        /// エクスポートのデータ要求。
        /// </summary>
        class RequestExportData : AsynchronousRequestData
        {
            /// <summary>
            /// DPM管理サーバへ要求。インスタンスを初期化します。
            /// </summary>
            /// <param name="sessionKey"></param>
            public RequestExportData(string sessionKey)
                : base(sessionKey)
            {
            }

            /// <summary>
            /// DPM管理サーバへ要求。
            /// </summary>
            /// <param name="parameter">セッションID。</param>
            /// <returns>要求結果。</returns>
            public override object GetDataCore(object parameter)
            {
                // Export ignores the screen's paging: it asks the session's API for up to 100000
                // records starting at 1 with the Export kind, the parameter being turned into the
                // session id with ToString; a null reply becomes an empty list object.
                AutoUpdateLogListInfo AULogList = DpmAPIManager.GetAPI(parameter.ToString()).AutoUpdate.GetAULogInfo(AutoUpdateLogRequestKind.Export, 100000, 1);
                if (AULogList == null)
                {
                    AULogList = new AutoUpdateLogListInfo();
                }

                return AULogList.AutoUpdateLogInfos;
            }

            /// <summary>
            /// DPM管理サーバへ要求後、応答を返すデータを作る。
            /// </summary>
            /// <param name="data">サーバから取得したデータ。</param>
            public override void ResponseDataCore(object data)
            {
                // If the data is not an IList of AutoUpdateLogInfo, the cast yields null and
                // ExportLog writes only the header line.
                ExportLog(data as IList<AutoUpdateLogInfo>);
            }

            /// <summary>
            /// AutoUpdate結果通知ログのモデルから種別表示の表記を返します。
            /// </summary>
            /// <param name="logInfo">AutoUpdate結果通知ログ情報。</param>
            /// <returns>種別表示の表記。</returns>
            private string GetAuLogKind(AutoUpdateLogInfo logInfo)
            {
                // Gives the same kind text as column 0 of AutoListTableModel, without the image,
                // and an empty string for a null record; for example "ATSET" with StreamError
                // gives Text_LogKind_ATSET plus Text_LogKind_Error.
                string auKind = string.Empty;

                if (logInfo != null)
                {
                    if (logInfo.LogType.ToUpper().Equals("AU"))
                    {
                        auKind = Resources.Messages.Text_LogKind_AU;
                    }
                    else if (logInfo.LogType.ToUpper().Equals("AUN"))
                    {
                        auKind = Resources.Messages.Text_LogKind_AUN;
                    }
                    else if (logInfo.LogType.ToUpper().Equals("ATSET"))
                    {
                        auKind = Resources.Messages.Text_LogKind_ATSET;
                    }

                    if (logInfo.LogKind == AuLogKind.StreamFinish)
                    {
                        auKind += Resources.Messages.Text_LogKind_Finish;
                    }
                    else if (logInfo.LogKind == AuLogKind.StreamWarning)
                    {
                        auKind += Resources.Messages.Text_LogKind_Warning;
                    }
                    else if (logInfo.LogKind == AuLogKind.StreamError)
                    {
                        auKind += Resources.Messages.Text_LogKind_Error;
                    }
                }

                return auKind;
            }

            /// <summary>
            /// AutoUpdateログを出力します。
            /// </summary>
            /// <param name="aulogInfoList">AutoUpdateログ一覧。</param>
            private void ExportLog(IList<AutoUpdateLogInfo> aulogInfoList)
            {
                //CSVフォーマットへ変換するためのbuilderオブジェクトを作成
                System.Text.StringBuilder builder = new System.Text.StringBuilder();

                // The header has six quoted fields ending in CRLF; unlike the screen table, date
                // and time are separate columns and the last column holds the detail text rather
                // than a button.
                builder.Append("\"");
                builder.Append(Messages.Text_Kind);
                builder.Append("\"");
                builder.Append(",");
                builder.Append("\"");
                builder.Append(Messages.Text_Date);
                builder.Append("\"");
                builder.Append(",");
                builder.Append("\"");
                builder.Append(Messages.Text_Time2);
                builder.Append("\"");
                builder.Append(",");
                builder.Append("\"");
                builder.Append(Messages.Text_ComputerName);
                builder.Append("\"");
                builder.Append(",");
                builder.Append("\"");
                builder.Append(Messages.Text_MACAddress);
                builder.Append("\"");
                builder.Append(",");
                builder.Append("\"");
                builder.Append(Messages.Text_DetailInfo);
                builder.Append("\"");
                builder.Append("\r\n");

                if (aulogInfoList != null)
                {
                    foreach (var item in aulogInfoList)
                    {
                        // Each record becomes one CRLF-terminated line of six quoted,
                        // comma-separated fields in the header's order.
                        builder.Append("\"");
                        builder.Append(GetAuLogKind(item));
                        builder.Append("\"");
                        builder.Append(",");

                        builder.Append("\"");
                        builder.Append(item.Date);
                        builder.Append("\"");
                        builder.Append(",");

                        builder.Append("\"");
                        builder.Append(item.Time);
                        builder.Append("\"");
                        builder.Append(",");

                        builder.Append("\"");
                        // Double quotes inside the computer name are doubled, the CSV escape for a
                        // quote within a quoted field, and a null name becomes an empty field.
                        builder.Append((item.ComputerName ?? string.Empty).Replace("\"", "\"\""));
                        builder.Append("\"");
                        builder.Append(",");

                        builder.Append("\"");
                        builder.Append(item.MacAddress);
                        builder.Append("\"");
                        builder.Append(",");

                        builder.Append("\"");
                        builder.Append(item.DetailInfo);
                        builder.Append("\"");
                        builder.Append("\r\n");
                    }
                }
                // The finished text goes to ExportCSVFile under the file name Aulog.csv.
                DPMUtility.ExportCSVFile("Aulog.csv", builder.ToString());
            }
        }

        #endregion
    }
}
