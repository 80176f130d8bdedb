/*
 * Serves one file operation log page, choosing its work from the request's action value. "show"
 * registers the table builder and sends the first table. "refresh" sends only the tables. Both
 * write the log table and a one-row count table as JSON. The three export actions build a fresh
 * RequestFileOperationResultLogData each time under one fixed session key: the client prepares the
 * data, polls until it is ready, then downloads a CSV. "GetComputerDetail" looks up a computer by
 * MAC address and returns the values the client needs to open it. Page_Error turns failures during
 * export into JSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Services;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using log4net;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using System.Web;
using System.Text;

namespace WebConsole.Dpm.WebPage {
    public partial class Resource_View_Action_FileOperationExecuteResultListAction : SSCPage {
        private static ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Static, so every log line here and in the nested classes names this page.
        /// </summary>
        private static readonly string pageName = typeof(Resource_View_Action_FileOperationExecuteResultListAction).Name;

        #region Page Events

        protected void Page_Load(object sender, EventArgs e) {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            // dump request value
            DPMUtility.DumpHttpReuest(Request, logger);

            string action = Request["action"];
            // A missing or unknown action writes nothing to the response.
            switch (action) {
                case "refresh":
                    // An empty Hashtable is passed, so a refresh returns only the two tables,
                    // without the node path, display count box or menu that "show" adds.
                    ResponseFileOperationResultLog(new Hashtable(), TableViewOperation.Init);
                    break;
                case "show":
                    PageInit();
                    break;
                case "PrepareExportData":
                    // Each export request builds a new object, so the prepare, poll and export
                    // steps share state only through this session key string. The key must stay
                    // identical in all three cases.
                    new RequestFileOperationResultLogData("FileOperationExecuteResultListAction_ExportData", this).PerpareData(Session.SessionID);
                    break;
                case "QueryIsExportReady":
                    new RequestFileOperationResultLogData("FileOperationExecuteResultListAction_ExportData", this).QueryIsReady();
                    break;
                case "export":
                    new RequestFileOperationResultLogData("FileOperationExecuteResultListAction_ExportData", this).ResponseData();
                    break;
                case "GetComputerDetail":
                    GetComputerDetail(Request["macaddress"]);
                    break;
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        private void GetComputerDetail(string macAddress) {
            logger.DebugFormat("Enter : {0} :: GetComputerDetail", pageName);

            // The lookup uses the MAC alone, with an empty UUID, and asks for no power status.
            IComputerInfo computerInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(new ComputerIdentifier(string.Empty, macAddress), GetPowerStatusKind.None, false);
            if (computerInfo == null) {
                logger.WarnFormat("Can not open computer({0})'s detail page, computerInfo is null.", macAddress);
                // A null result is reported as a possibly deleted computer, with the MAC filled
                // into the localized message.
                throw new InternalOperationException(
                    string.Format((String)GetLocalResourceObject("Msg_Error_ComputerMaybeDeleted"), macAddress));
            }

            Hashtable data = new Hashtable();
            IDpmManagerInfo activeDpmManager = DpmAPIManager.GetAPI(Session.SessionID).ActiveDpmServer;
            // The node id points at the computer's group under the active manager, so the client
            // can select that group.
            string treenodeid = DPMUtility.CreateTreeNodeId(activeDpmManager.ID, computerInfo.MachineInfo.GroupId, TreeNodeType.ComputerGroup);
            data.Add("treenodeid", treenodeid);
            data.Add("computername", computerInfo.MachineInfo.ComputerName);
            // Unlike the lookup above, this identifier is rebuilt from the UUID and the primary
            // MAC that were found.
            data.Add("extensiondata", new ComputerIdentifier(computerInfo.MachineInfo.UUID, computerInfo.MachineInfo.PrimaryMACAddress.MacValue).ID);

            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(data));
            logger.DebugFormat("Exit : {0} :: GetComputerDetail", pageName);
        }
        /// <summary>
        /// エラーイベント
        /// エクスポートの場合のみ、特殊処理を行ってExceptionのjsonを返す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected new void Page_Error(object sender, EventArgs e) {
            logger.DebugFormat("Enter : {0} :: Page_Error", pageName);
            // Only the export action gets this handling; every other action falls back to the base
            // page's error handling.
            if ("export".Equals(Request["action"])) {
                Exception serverException = Server.GetLastError();
                if (serverException == null) {
                    logger.DebugFormat("Exit : {0} :: Page_Error because exception is null", pageName);
                    return;
                }

                // ASP.NET raises ThreadAbortException when a response is ended, so this exception
                // is cleared and nothing is reported.
                if (serverException is System.Threading.ThreadAbortException) {
                    Server.ClearError();
                    return;
                }
                if (serverException is UnauthorizedAccessException) {
                    // Logs out and clears the error without writing any JSON.
                    LogOnManager.DPMLogout();
                    Server.ClearError();
                    logger.DebugFormat("Exit : {0} :: Page_Error because UnauthorizedAccessException", pageName);
                    return;
                }

                SSCExceptionHandler.Instance.Push(DPMUtility.ConvertToClientException(serverException));
                // Clearing the error stops ASP.NET's default error response, so the pushed
                // exception reaches the client only as the JSON written next.
                Server.ClearError();
                //Json形式で取得したいので、Json形式でExceptionを返します。
                ExitSSCExceptionByJson(false, false);
            } else {
                base.Page_Error(sender, e);
            }

            logger.DebugFormat("Exit : {0} :: Page_Error", pageName);
        }

        /// <summary>
        /// ページ初期化時に実行されます。
        /// </summary>
        private void PageInit() {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);
            Hashtable data = new Hashtable();
            // The node path here comes from the request id alone.
            data.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
            data.Add("displayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));

            // The menu entries depend on the current license value.
            SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                "Resource",
                "FileOperationExecuteResultList",
                "Configuration",
                CurrentLicenseValue,
                Resources.Messages.ResourceManager);

            data.Add("ConfigurationMenu", configurationMenu);

            string tableId = "loglisttable";
            // Binds the six-parameter overload, which matches the delegate type. Saving it under
            // "loglisttable" and the request id lets later paging or sorting requests rebuild the
            // table. The id must match the one used in ResponseFileOperationResultLog.
            TableMultiPageSortDelegate logListTableViewDelegate = new TableMultiPageSortDelegate(CreateFileOperationExecuteResultTableViewDelegate);
            DPMUtility.SaveTableViewHandler(
                tableId,
                logListTableViewDelegate,
                Request["id"]);
            // テーブル作成
            ResponseFileOperationResultLog(data, TableViewOperation.Init);
            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }

        /// <summary>
        /// Matches TableMultiPageSortDelegate by dropping the total count that the ref overload
        /// reports.
        /// </summary>
        private SSCTableView CreateFileOperationExecuteResultTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc) {
            int totalCount = 0;
            return CreateFileOperationExecuteResultTableViewDelegate(tableViewOperation, tableViewId, maxRows, currentPage, sortColumn, isAsc, ref totalCount);
        }
        /// <summary>
        /// Fetches one page of file logs from the session's API, fills an eight-column table model
        /// and saves the finished view. The total row count is reported through totalCount.
        /// </summary>
        private SSCTableView CreateFileOperationExecuteResultTableViewDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc, ref int totalCount) {
            logger.DebugFormat("Enter : {0} :: CreateScenarioExecuteResultTableViewDelegate", pageName);

            // The visible sort column picks an entry here, and DPMUtility combines it with the
            // direction. Columns 0 and 4 share the same key.
            int[] newSortKeyMap = new int[] { 0, 12, 13, 14, 0, 2, 3 };
            int columnSortKey = DPMUtility.GetCurrentColumnSortKey(newSortKeyMap, sortColumn, isAsc);

            // The page size and current page are turned into the first row number the API should
            // return.
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);

            FileLogListInfo logListInfo = DpmAPIManager.GetAPI(Session.SessionID).Remote.GetFileLog(
                (int)tableViewOperation,
                columnSortKey,
                maxRows,
                beginNumber);
            // A null response is replaced by an empty list info, so the total count and table
            // building still run; a warning is logged.
            if (logListInfo == null) {
                logger.WarnFormat("{0} :: CreateFileOperationExecuteResultTableViewDelegate, FileLog is null.", pageName);
                logListInfo = new FileLogListInfo();
            }
            FileLogInfo[] logInfos = logListInfo.LogInfos;
            totalCount = logListInfo.TotalCount;
            // The stored parameters for this table id are handed to the model as its requestId.
            string requestFileOperationResultLogData = DPMUtility.GetTableViewParameters(tableViewId) as String;
            // The eight columns match the eight headers and widths below and cases 0 to 7 in
            // ConvertToCell.
            SSCTableModel logListTableModel = new LogListTableModel(8, requestFileOperationResultLogData, this);
            logListTableModel.head = DPMUtility.CreateTableHeadRow(
                new string[]{
                    Resources.Messages.Text_Kind,
                    Resources.Messages.Text_StartDateTime,
                    Resources.Messages.Text_EndDateTime,
                    Resources.Messages.Text_OperationType,
                    Resources.Messages.Text_CommandLine,
                    Resources.Messages.Text_MachineName,
                    Resources.Messages.Text_MACAddress,
                    Resources.Messages.Text_Detail
                                    },
                new string[]
                                        {
                    "15%", "10%", "10%", "10%", "20%", "15%", "15%", "15%"
                });
            // Each row's id is that log's Result text, in the same order as logInfos.
            logListTableModel.SetObjects(logInfos, setRowId(logInfos));
            // The rows come back from the API already ordered by columnSortKey, and the model is
            // then sorted again by the visible column.
            logListTableModel.Sort(sortColumn, isAsc);
            // The pager uses the server's total count, not the number of rows on this page.
            SSCTableView logListTableView = DPMUtility.CreateSSCTableView(logListTableModel, maxRows, logListInfo.TotalCount, currentPage);
            CommonUtility.SaveDetailTableView(logListTableView, tableViewId);

            logger.DebugFormat("Exit : {0} :: CreateFileOperationExecuteResultTableViewDelegate", pageName);

            return logListTableView;
        }

        /// <summary>
        /// Throws on a null array. An empty or null Result becomes "\n", so each row still gets an
        /// id. Each 0x0F becomes a newline; for example "ok\x0fdone" becomes "ok" and "done" on two
        /// lines.
        /// </summary>
        private string[] setRowId(FileLogInfo[] logList) {
            if (logList == null) {
                throw InternalOperationException.ArgumentError;
            }

            List<string> rowids = new List<string>();
            char temp = Convert.ToChar(0x0F);

            foreach (FileLogInfo info in logList) {
                if (string.IsNullOrEmpty(info.Result)) {
                    rowids.Add("\n");
                } else {
                    rowids.Add(info.Result.Replace(temp, '\n'));
                }
            }
            return rowids.ToArray();
        }

        private void ResponseFileOperationResultLog(Hashtable serializerData, TableViewOperation operation) {
            logger.DebugFormat("Enter : {0} :: ResponseScenarioExecuteResultLog", pageName);
            // ログ一覧表作成
            string id = "loglisttable";
            // Only the page size comes from the request (maxRow). The other values are fixed at 1,
            // 1 and false, so every show or refresh returns the same page and order whatever the
            // client last chose.
            TableParameters tableParameters = new TableParameters(id, DPMUtility.GetTableDisplayCount(Request["maxRow"]), 1, 1, false);
            int totalCount = 0;
            SSCTableView logListTableView = CreateFileOperationExecuteResultTableViewDelegate(
                operation,
                id,
                tableParameters.MaxRows,
                tableParameters.CurrentPage,
                tableParameters.SortColumn,
                tableParameters.IsAsc,
                ref totalCount);

            // This key must match the table id used when the handler was saved in PageInit.
            serializerData.Add("loglisttable", logListTableView);
            // 基本情報表作成
            SSCObjectTableView baseInfoTableView = InitBaseInfoTable(totalCount);
            serializerData.Add("baseinformationtable", baseInfoTableView);

            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat("Exit : {0} :: ResponseScenarioExecuteResultLog", pageName);
        }

        /// <summary>
        /// Wraps the count in a one-row key/value table whose label comes from the page's local
        /// resources.
        /// </summary>
        private SSCObjectTableView InitBaseInfoTable(int count) {
            logger.DebugFormat("Enter : {0} :: InitBaseInfoTable", pageName);
            BaseInfoTableModel baseInfoTableModel = new BaseInfoTableModel(this);
            baseInfoTableModel.SetObject(count);
            SSCObjectTableView baseInfoTableView = new SSCObjectTableView();
            baseInfoTableView.tableModel = baseInfoTableModel;

            logger.DebugFormat("Exit : {0} :: InitBaseInfoTable", pageName);
            return baseInfoTableView;
        }

        /// <summary>
        /// Static, so both the table model and the CSV export can call it, each with the page whose
        /// local resources hold the texts. A type not listed below gives an empty string.
        /// </summary>
        private static string GetLogKindMessage(FileOperateType type, SSCPage sscpage) {
            string message = string.Empty;
            switch (type) {
                case FileOperateType.OperateTypeFileCopy:
                    message = (string)sscpage.GetLocalResourceObject("Text_FileDistribution");
                    break;
                case FileOperateType.OperateTypeFileDelete:
                    message = (string)sscpage.GetLocalResourceObject("Text_FileDelete");
                    break;
                case FileOperateType.OperateTypeFileRun:
                    message = (string)sscpage.GetLocalResourceObject("Text_FileExecute");
                    break;
                case FileOperateType.OperateTypeFileExecAfterCopy:
                    message = (string)sscpage.GetLocalResourceObject("Text_ExecuteAfterCopy");
                    break;
                default:
                    message = string.Empty;
                    break;
            }
            return message;
        }
        #endregion

        #region Private Inner Class

        /// <summary>
        /// Converts each FileLogInfo into cells for the eight columns of the log list.
        /// </summary>
        private class LogListTableModel : SSCTableModel {
            public LogListTableModel(int columnCount, string requestId, SSCPage sscpage)
                : base(columnCount, TableModelType.STATIC_WITH_SELECT_KEY) {
                this.requestId = requestId;
                this.sscpage = sscpage;
            }

            /// <summary>
            /// A non-FileLogInfo object logs a warning and returns null. A column outside 0 to 7
            /// returns an empty new cell.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column) {
                if (obj is FileLogInfo) {
                    SSCTableCell retObj = new SSCTableCell();
                    FileLogInfo logInfo = obj as FileLogInfo;
                    switch (column) {
                        case 0:
                            retObj = CreateTypeCell(logInfo);
                            break;
                        case 1:
                            //アクセス日時
                            retObj = SSCTableCell.CreateDateTimeCell(DateTime.Parse(logInfo.DateTime));
                            break;
                        case 2:
                            //終了日時
                            retObj = SSCTableCell.CreateDateTimeCell(DateTime.Parse(logInfo.EndDateTime));
                            break;
                        case 3:
                            //操作種別
                            string logKind = string.Empty;

                            logKind = GetLogKindMessage(logInfo.StatusKind, sscpage);
                            retObj = SSCTableCell.CreateTextCell(logKind);
                            break;
                        case 4:
                            //コマンドライン
                            retObj = SSCTableCell.CreateTextCell(logInfo.CmdLine);
                            break;
                        case 5:
                            //コンピュータ名
                            retObj = SSCTableCell.CreateTextCell(logInfo.MachineName);
                            break;
                        case 6:
                            //MACアドレス
                            retObj = SSCTableCell.CreateLinkCell(logInfo.MacAddress, string.Format("javascript:openComputerDetail(\"{0}\");", HttpUtility.JavaScriptStringEncode(logInfo.MacAddress).Replace("%", "\\u0025")));
                            break;
                        case 7:
                            //詳細
                            if (logInfo.StatusKind == FileOperateType.OperateTypeFileRun || logInfo.StatusKind == FileOperateType.OperateTypeFileExecAfterCopy) {
                                retObj = SSCTableCell.CreateAlignCenterLinkCell(Resources.Messages.Text_DetailLink, string.Format("javascript:openViewParameter(\"{0}\");", logInfo.Index));
                            } else {
                                retObj = SSCTableCell.CreateTextCell(string.Empty);
                            }
                            break;
                    }
                    return retObj;
                }
                logger.WarnFormat("{0}.LogListTableModel :: ConvertToRows, Object is Not LogInfo Type.", pageName);
                return null;
            }

            private SSCTableCell CreateTypeCell(FileLogInfo logInfo) {
                string logImg = GetLogKindImg(logInfo);
                string logKind = GetLogKind(logInfo);
                // The kind text is used as the cell text and also as the cell's third argument,
                // next to the icon.
                return SSCTableCell.CreateImageTextCell(logKind, logImg, logKind);
            }

            private string GetLogKindImg(FileLogInfo logInfo) {
                string logImg = string.Empty;
                if (logInfo != null) {
                    // ErrorCode 0 picks the start icon and any other value picks the error icon. A
                    // null log gives an empty path.
                    if (logInfo.ErrorCode == 0) {
                        logImg = Resources.Images.Img_Log_Start;
                    } else {
                        logImg = Resources.Images.Img_Log_Error;
                    }
                }
                return logImg;
            }

            private string GetLogKind(FileLogInfo logInfo) {
                string logKind = String.Empty;
                if (logInfo != null) {
                    // ErrorCode 0 gives the finished text and any other value gives the error
                    // text, in step with GetLogKindImg.
                    if (logInfo.ErrorCode == 0) {
                        logKind = Resources.Messages.Text_LogType_Finish;
                    } else {
                        logKind = Resources.Messages.Text_LogType_Error;
                    }
                }
                return logKind;
            }

            private string requestId;
            private SSCPage sscpage;

        }

        private class BaseInfoTableModel : SSCObjectTableModel {
            public BaseInfoTableModel(SSCPage page) {
                this.page = page;
            }

            /// <summary>
            /// Returns a single row whose value is the count. Anything that is not an int shows "0"
            /// and logs a warning; for example 42 shows "42".
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj) {
                string countStr = "0";
                if (obj is int) {
                    countStr = obj.ToString();
                } else {
                    logger.WarnFormat("{0}.BaseInfoTableModel :: ConvertToRows, Object is Not int Type.", pageName);
                }

                List<SSCTableRow> rows = new List<SSCTableRow>() { 
                        DPMUtility.CreateKeyValueTableRow(page.GetLocalResourceObjectWithoutTransliteration("Text_FileLogsCount") as String, countStr)
                };

                return rows.ToArray();
            }

            private SSCPage page;
        }

        /// <summary>
        /// Handles the asynchronous CSV export. GetDataCore fetches every file log, and
        /// ResponseDataCore writes the CSV file.
        /// </summary>
        private class RequestFileOperationResultLogData : AsynchronousRequestData {
            private SSCPage sscPage;
            public RequestFileOperationResultLogData(string sessionKey, SSCPage sscPage)
                : base(sessionKey) {
                this.sscPage = sscPage;
            }
            private string GetLogKindImg(FileLogInfo logInfo) {
                string logImg = string.Empty;
                if (logInfo != null) {
                    if (logInfo.ErrorCode == 0) {
                        logImg = Resources.Images.Img_Log_Start;
                    } else {
                        logImg = Resources.Images.Img_Log_Error;
                    }
                }
                return logImg;
            }

            private string GetLogKind(FileLogInfo logInfo) {
                string logKind = string.Empty;
                if (logInfo != null) {
                    if (logInfo.ErrorCode == 0) {
                        logKind = Resources.Messages.Text_LogType_Finish;
                    } else {
                        logKind = Resources.Messages.Text_LogType_Error;
                    }
                }
                return logKind;
            }
            public override object GetDataCore(object parameter) {
                // The parameter is used as a session id for GetAPI. The arguments are fixed, so
                // the export does not follow the table's current page, page size or sort.
                return DpmAPIManager.GetAPI(parameter.ToString()).Remote.GetFileLog(5, -9, -1, -1);
            }

            public override void ResponseDataCore(object data) {
                FileLogListInfo listData = data as FileLogListInfo;
                // A missing or wrongly typed result is replaced by an empty list info before the
                // rows are written.
                if (listData == null) {
                    listData = new FileLogListInfo();
                }
                // The header and every data row have nine quoted fields joined by commas and ended
                // with CRLF. That is one more column than the on-screen table, because UUID is
                // added.
                StringBuilder csv = new StringBuilder();
                //kind  start time  end time  operation type  command  host name  host address(mac)  host uuid  result
                csv.Append("\"");
                csv.Append(Resources.Messages.Text_Kind);
                csv.Append("\"");
                csv.Append(",");
                csv.Append("\"");
                csv.Append(Resources.Messages.Text_StartDateTime);
                csv.Append("\"");
                csv.Append(",");
                csv.Append("\"");
                csv.Append(Resources.Messages.Text_EndDateTime);
                csv.Append("\"");
                csv.Append(",");
                csv.Append("\"");
                csv.Append(Resources.Messages.Text_OperationType);
                csv.Append("\"");
                csv.Append(",");
                csv.Append("\"");
                csv.Append(Resources.Messages.Text_CommandLine);
                csv.Append("\"");
                csv.Append(",");
                csv.Append("\"");
                csv.Append(Resources.Messages.Text_MachineName);
                csv.Append("\"");
                csv.Append(",");
                csv.Append("\"");
                csv.Append(Resources.Messages.Text_MACAddress);
                csv.Append("\"");
                csv.Append(",");
                csv.Append("\"");
                csv.Append(Resources.Messages.Text_UUID);
                csv.Append("\"");
                csv.Append(",");
                csv.Append("\"");
                csv.Append(Resources.Messages.Text_Detail);
                csv.Append("\"");
                csv.Append("\r\n");

                foreach (var info in listData.LogInfos) {
                    // This is the operation type text for the fourth field; the first field uses
                    // GetLogKind, which gives the finished or error text.
                    string logKind = GetLogKindMessage(info.StatusKind, sscPage);

                    csv.Append("\"");
                    csv.Append(GetLogKind(info));
                    csv.Append("\"");
                    csv.Append(",");
                    csv.Append("\"");
                    csv.Append(info.DateTime);
                    csv.Append("\"");
                    csv.Append(",");
                    csv.Append("\"");
                    csv.Append(info.EndDateTime);
                    csv.Append("\"");
                    csv.Append(",");
                    csv.Append("\"");
                    csv.Append(logKind);
                    csv.Append("\"");
                    csv.Append(",");
                    csv.Append("\"");
                    // Quotes inside the command line are doubled, so the field stays a single CSV
                    // value.
                    csv.Append(EscapeDoubleQuotation(info.CmdLine));
                    csv.Append("\"");
                    csv.Append(",");
                    csv.Append("\"");
                    csv.Append(EscapeDoubleQuotation(info.MachineName));
                    csv.Append("\"");
                    csv.Append(",");
                    csv.Append("\"");
                    csv.Append(info.MacAddress);
                    csv.Append("\"");
                    csv.Append(",");
                    csv.Append("\"");
                    csv.Append(info.UUID);
                    csv.Append("\"");
                    csv.Append(",");
                    csv.Append("\"");
                    // The Result text is escaped the same way; its 0x0F characters are written
                    // unchanged.
                    csv.Append(EscapeDoubleQuotation(info.Result));
                    csv.Append("\"");
                    csv.Append("\r\n");
                }

                // Sends the built text to the client as a file named log.csv.
                DPMUtility.ExportCSVFile("log.csv", csv.ToString());
            }
            /// <summary>
            /// Doubles every double quote, so He said "hi" becomes He said ""hi"". A null or empty
            /// string is returned unchanged.
            /// </summary>
            private string EscapeDoubleQuotation(string strString) {
                // ダブルクォーテーションを二重化する
                if (!string.IsNullOrEmpty(strString)) {
                    StringBuilder buf = new StringBuilder();
                    CharEnumerator ce = strString.GetEnumerator();
                    while (ce.MoveNext()) {
                        char c = ce.Current;
                        if (c == '\"') {
                            buf.Append('\"');
                        }
                        buf.Append(c);
                    }
                    strString = buf.ToString();
                }
                return strString;
            }

        }

        #endregion

    }
}
