/*
 * Serves the scenario execution result log list and picks its work from the "action" request
 * value; an unknown or missing action writes nothing. "show", "deleteLog" and "refresh" all end in
 * ResponseScenarioExecuteResultLog, which builds one page of log rows and a one-row total-count
 * table and writes them as JSON. "show" also registers the six-argument table delegate, so later
 * paging and sorting requests reach the same row-building code. Export runs as three requests that
 * share one RequestScenarioExecuteResultLogData key: prepare, poll until ready, then send the CSV.
 * "GetComputerDetail" turns a MAC address into the tree node, name and identifier that the
 * computer detail page needs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.SessionState;

using log4net;

using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using System.Text;

using Msg = Resources.Messages;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_Action_ScenarioExecuteResultListAction : SSCPage, IRequiresSessionState
    {
        private static readonly ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Type name used as the prefix of every log entry, including the warnings written by the
        /// nested model classes.
        /// </summary>
        private static readonly string pageName = typeof(Resource_View_Action_ScenarioExecuteResultListAction).Name;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            // A null or unknown action falls through to default, so the response stays empty.
            string action = Request["action"];

            switch (action)
            {
                case "show":
                    {
                        // ページ初期化一覧表示
                        this.PageInit();
                        break;
                    }
                case "deleteLog":
                    {
                        // ログの削除
                        this.DeleteScenarioExecuteResultLog();
                        break;
                    }
                case "PrepareExportData":
                    {
                        // All three export steps build the helper with the identical key, which
                        // goes to the AsynchronousRequestData base, so keep the three strings the
                        // same.
                        var data = new RequestScenarioExecuteResultLogData("ScenarioExecuteResultListAction_ExportData");
                        // The session ID passed here matches what GetDataCore expects: it calls
                        // ToString on its parameter and uses the result to pick the DPM API.
                        data.PerpareData(this.Session.SessionID);
                        break;
                    }
                case "QueryIsExportReady":
                    {
                        var data = new RequestScenarioExecuteResultLogData("ScenarioExecuteResultListAction_ExportData");
                        data.QueryIsReady();
                        break;
                    }
                case "export":
                    {
                        var data = new RequestScenarioExecuteResultLogData("ScenarioExecuteResultListAction_ExportData");
                        data.ResponseData();
                        break;
                    }

                case "GetComputerDetail":
                    {
                        // コンピュータ詳細情報
                        GetComputerDetail(Request["macaddress"]);
                        break;
                    }
                case "refresh":
                    {
                        // 再表示
                        this.ResponseScenarioExecuteResultLog(new Hashtable(), TableViewOperation.ChangePage);
                        break;
                    }
                default:
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Behavior of loading Computer Detail is done in Page_Load event handler. It uses
        /// action parameter with value of "GetComputerDetail" to decide and Request["macaddress"]
        /// to be the comptuer's mac address.
        /// <para>It returns following keys of data in the response:</para>
        /// <list type="">
        /// <item>treenodeid</item>
        /// <item>extensiondata</item>
        /// <item>computername</item>
        /// </list>
        /// <para>treenodeid: the tree node id of the computer group that holds this computer</para>
        /// <para>extensiondata: extension data that needed by computer detail page</para>
        /// <para>computername: computer name</para>
        /// </summary>
        /// <param name="macAddress"></param>
        private void GetComputerDetail(string macAddress)
        {
            logger.DebugFormat("Enter : {0} :: GetComputerDetail", pageName);
            // If the computer does not exist in the system, throw exception
            IComputerInfo computerInfo = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetComputer(new ComputerIdentifier(string.Empty, macAddress), GetPowerStatusKind.GetBaseInfo, false);
            if (computerInfo == null)
            {
                logger.WarnFormat("Can not open computer({0})'s detail page, computerInfo is null.", macAddress);
                // A missing computer becomes a localized error with the MAC filled in, and nothing
                // is written to the response.
                throw new InternalOperationException(string.Format((string)this.GetLocalResourceObject("Msg_Error_ComputerMaybeDeleted"), macAddress));
            }
            Hashtable serializerData = new Hashtable();
            IDpmManagerInfo remote = DpmAPIManager.GetAPI(this.Session.SessionID).ActiveDpmServer;
            // The node id is built from the active server's ID and the computer's group, so the
            // client can select the group that contains the computer.
            string tnId = DPMUtility.CreateTreeNodeId(remote.ID, computerInfo.MachineInfo.GroupId, TreeNodeType.ComputerGroup);
            serializerData.Add("treenodeid", tnId);
            serializerData.Add("computername", computerInfo.MachineInfo.ComputerName);
            // The identifier is rebuilt from the computer's UUID and primary MAC, not from the MAC
            // that was requested.
            serializerData.Add("extensiondata", new ComputerIdentifier(computerInfo.MachineInfo.UUID, computerInfo.MachineInfo.PrimaryMACAddress.MacValue).ID);
            // create and return json serializer data
            string ret = JsonSerializer.Instance.ToJson(serializerData);
            Response.Write(ret);
            logger.DebugFormat("Exit : {0} :: GetComputerDetail", pageName);
        }

        /// <summary>
        /// ページを初期化して再描画します
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);

            Hashtable serializerData = new Hashtable();
            // The tree node id from the request becomes a node path for the page header.
            serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
			serializerData.Add("displayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
            // メニュー情報
            SSCMenu configMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioExecuteResultList", "Configuration", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
            serializerData.Add("ConfigurationMenu", configMenu);


            // Must stay equal to the id used in ResponseScenarioExecuteResultLog, because it is
            // also the JSON key the table is stored under.
            string tableViewId = "loglisttable";
            
            // 一覧情報
            SSCPage.TableMultiPageSortDelegate callback = new SSCPage.TableMultiPageSortDelegate(this.CreateScenarioExecuteResultTableViewDelegate);
            // Registers the delegate under this table id together with the request id, so later
            // table operations call CreateScenarioExecuteResultTableViewDelegate again;
            // CreateScenarioExecuteResultTableViewDelegate reads the stored value back as
            // requestId.
            DPMUtility.SaveTableViewHandler(tableViewId, callback, Request["id"]);

            ResponseScenarioExecuteResultLog(serializerData, TableViewOperation.Init);

            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }
        


        /// <summary>
        /// Delegate の CreateTableView メソッド用の CreateScenarioExecuteResultTableViewDelegate
        /// </summary>
        /// <param name="tableViewOperation"></param>
        /// <param name="tableViewId"></param>
        /// <param name="maxRows"></param>
        /// <param name="currentPage"></param>
        /// <param name="sortColumn"></param>
        /// <param name="isAsc"></param>
        /// <returns></returns>
        private SSCTableView CreateScenarioExecuteResultTableViewDelegate(SSCPage.TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            int totalCount = 0;
            // Matches the TableMultiPageSortDelegate signature and drops the total count, which
            // only the direct call from ResponseScenarioExecuteResultLog uses.
            return this.CreateScenarioExecuteResultTableViewDelegate(tableViewOperation, tableViewId, maxRows, currentPage, sortColumn, isAsc, out totalCount);
        }

        /// <summary>
        /// Delegate の CreateTableView メソッド用の CreateScenarioExecuteResultTableViewDelegate
        /// </summary>
        /// <param name="tableViewOperation"></param>
        /// <param name="tableViewId"></param>
        /// <param name="maxRows"></param>
        /// <param name="currentPage"></param>
        /// <param name="sortColumn"></param>
        /// <param name="isAsc"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        private SSCTableView CreateScenarioExecuteResultTableViewDelegate(SSCPage.TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc, out int totalCount)
        {
            logger.DebugFormat("Enter : {0} :: CreateScenarioExecuteResultTableViewDelegate", pageName);

            // Maps the displayed column index to the server sort key, so its order must follow the
            // header order below. For example, sortColumn 1 selects DateTime.
            int[] columnMap = new int[6]{
                (int)AdmServerLogSortKey.Kind,
                (int)AdmServerLogSortKey.DateTime,
                (int)AdmServerLogSortKey.ScenarioName,
                (int)AdmServerLogSortKey.ComputerName,
                (int)AdmServerLogSortKey.IP,
                (int)AdmServerLogSortKey.MacAddress
            };

            // 現在のソートキー
            int sortKey = DPMUtility.GetCurrentColumnSortKey(columnMap, sortColumn, isAsc);

            // ログを検索開始するインデックス値
            // 現在のページ(1 ～)からゼロから始まる数値を算出
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);
            // The server does the paging: it returns at most maxRows entries from beginNumber, and
            // also the total count across all pages.
            LogListInfo li = DpmAPIManager.GetAPI(Session.SessionID).Remote.GetAdmServerLog((int)tableViewOperation, sortKey, maxRows, beginNumber);
            if (li == null)
            {
                logger.WarnFormat("{0} :: CreateScenarioExecuteResultTableViewDelegate, GetAdmServerLog is null.", pageName);
                // A null result is replaced by an empty list, so the table still renders, with a
                // total of zero.
                li = new LogListInfo();
            }
            LogInfo[] logInfos = li.LogInfos;
            // 総数を設定
            totalCount = li.TotalCount;

            // リクエストIDを取得
            string requestId = DPMUtility.GetTableViewParameters(tableViewId) as string;

            // ログ一覧を作成
            SSCTableModel tableModel = new LogListTableModel(6, requestId);
            // Six headers in the same order as columnMap and the cell switch. Their widths add up
            // to 100%: 20+15+15+20+15+15.
            tableModel.head = DPMUtility.CreateTableHeadRow(
                    new String[] {
                        Msg.Text_Kind,
                        Msg.Text_DateTime,
                        Msg.Text_ScenarioName,
                        Msg.Text_ComputerName,
                        Msg.Text_IPAddress,
                        Msg.Text_MACAddress,
                    },
                     new String[] { "20%", "15%", "15%", "20%", "15%", "15%" }
                    );

            tableModel.SetObjects(logInfos);
            // Sorts the fetched page in memory with the same column and direction that were sent
            // to the server as sortKey.
            tableModel.Sort(sortColumn, isAsc);

            // The server's total count, not the page length, drives the pager. For example, 250
            // logs with maxRows 100 give three pages.
            SSCTableView tableView = DPMUtility.CreateSSCTableView(tableModel, maxRows, li.TotalCount, currentPage);
            // Stores the built view under the table id so it can be read back by id later.
            CommonUtility.SaveDetailTableView(tableView, tableViewId);

            logger.DebugFormat("Exit : {0} :: CreateScenarioExecuteResultTableViewDelegate", pageName);

            return tableView;
        }

        /// <summary>
        /// LogをDBから削除します
        /// </summary>
        private void DeleteScenarioExecuteResultLog()
        {
            logger.DebugFormat("Enter : {0} :: DeleteScenarioExecuteResultLog", pageName);

            // Takes no filter, so it removes every scenario execution log on the server, not just
            // the rows on screen.
            DpmAPIManager.GetAPI(Session.SessionID).Remote.DeleteAdmServerLog();

            Hashtable serializerData = new Hashtable();

            // After deletion the list is rebuilt from the start with the Init operation, showing
            // the now-empty result and a count of zero.
            this.ResponseScenarioExecuteResultLog(serializerData, TableViewOperation.Init);
            logger.DebugFormat("Exit : {0} :: DeleteScenarioExecuteResultLog", pageName);
        }

        /// <summary>
        /// レスポンスをします。
        /// </summary>
        /// <param name="operation"></param>
        private void ResponseScenarioExecuteResultLog(Hashtable serializerData,
                                        SSCPage.TableViewOperation operation)
        {
            logger.DebugFormat("Enter : {0} :: ResponseScenarioExecuteResultLog", pageName);

            string tableId = "loglisttable";
            // Only the row count comes from the request ("maxRow"); the other arguments are
            // literals, so every response built here starts from the same page and sort settings
            // instead of keeping the client's.
            SSCPage.TableParameters parms = new SSCPage.TableParameters(tableId, DPMUtility.GetTableDisplayCount(Request["maxRow"]), 1, 1, false);

            // 一覧情報
            int totalCount=0;
            // The out total count is passed on to the base information table below.
            SSCTableView detailView = this.CreateScenarioExecuteResultTableViewDelegate(operation, tableId, parms.MaxRows, parms.CurrentPage, parms.SortColumn, parms.IsAsc,out totalCount);
            serializerData.Add(tableId, detailView);

            // ベース情報
            SSCObjectTableView tableBaseInfo = InitBaseInfoTable(totalCount);
            // Sent next to the log table so the client can show the log count in the base
            // information area.
            serializerData.Add("baseinformationtable", tableBaseInfo);

            string ret = JsonSerializer.Instance.ToJson(serializerData);
            Response.Write(ret);

            logger.DebugFormat("Exit : {0} :: ResponseScenarioExecuteResultLog", pageName);
        }

        /// <summary>
        /// Wraps the count in a single-row key/value table through BaseInfoTableModel.
        /// </summary>
        private SSCObjectTableView InitBaseInfoTable(int count)
        {
            logger.DebugFormat("Enter : {0} :: InitBaseInfoTable", pageName);
            
            BaseInfoTableModel model = new BaseInfoTableModel(this);
            // The int is boxed here, and ConvertToRows checks for that type.
            model.SetObject(count);

            SSCObjectTableView ovtv = new SSCObjectTableView();
            ovtv.tableModel = model;

            logger.DebugFormat("Exit : {0} :: InitBaseInfoTable", pageName);
            return ovtv;
        }

        protected void Page_Error(object sender, EventArgs e)
        {
            logger.DebugFormat("Enter : {0} :: Page_Error", pageName);

            // Only export errors are handled here, so they are returned as JSON through
            // ExitSSCExceptionByJson; every other action uses the base page's handling.
            if ("export".Equals(Request["action"]))
            {
                Exception ex = Server.GetLastError();
                if (ex == null)
                {
                    logger.DebugFormat("Exit : {0} :: Page_Error because exception is null", pageName);
                    return;
                }
                // ThreadAbortException, which ASP.NET raises when a response is ended early, is
                // cleared and not reported.
                if (ex is System.Threading.ThreadAbortException)
                {
                    Server.ClearError();
                    return;
                }
                if (ex is UnauthorizedAccessException)
                {
                    // An authorization failure logs the user out, and the error is cleared without
                    // pushing an exception.
                    LogOnManager.DPMLogout();
                    Server.ClearError();
                    logger.DebugFormat("Exit : {0} :: Page_Error because UnauthorizedAccessException", pageName);
                    return;
                }
                // Other exceptions are converted to client exceptions and queued before the JSON
                // error exit.
                SSCExceptionHandler.Instance.Push(DPMUtility.ConvertToClientException(ex));
                Server.ClearError();
                ExitSSCExceptionByJson(false, false);
            }
            else
            {
                base.Page_Error(sender, e);
            }

            logger.DebugFormat("Exit : {0} :: Page_Error", pageName);
        }

        /// <summary>
        /// Turns the total log count into one labelled key/value row.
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
                // Falls back to "0" when the object is not a boxed int.
                string value = "0";
                if (obj is int)
                {
                    value = obj.ToString();
                }
                else
                {
                    logger.WarnFormat("{0}.BaseInfoTableModel :: ConvertToRows, Object is Not int Type.", pageName);
                }

                // The label is read without transliteration from the page's local resources, which
                // is why the model keeps the page reference.
                return new List<SSCTableRow>() {
                    DPMUtility.CreateKeyValueTableRow(page.GetLocalResourceObjectWithoutTransliteration("Text_SnrExeLogsCount") as string, value)
                }.ToArray();
            }
        }
        #region 各種 Model クラス

        /// <summary>
        /// ログ一覧のモデルクラス
        /// </summary>
        private class LogListTableModel : SSCTableModel
        {
            private string requestId;

            public LogListTableModel(int columnCount, string requestId)
                : base(columnCount, TableModelType.Detail)
            {
                this.requestId = requestId;
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                if (obj is LogInfo)
                {
                    SSCTableCell cell = new SSCTableCell();
                    LogInfo logInfo = obj as LogInfo;
                    switch (column)
                    {
                        // Columns are matched by AdmServerLogType values, which have to follow the
                        // header order. A column with no case gets a blank new cell.
                        case (int)AdmServerLogType.Kind:
                            cell = CreateTypeCell(logInfo);
                            break;
                        case (int)AdmServerLogType.DateTime:
                            // The date string is parsed with DateTime.Parse under the current
                            // culture, which throws if the text can't be parsed.
                            cell = SSCTableCell.CreateDateTimeCell(DateTime.Parse(logInfo.DateTime));
                            break;

                        case (int)AdmServerLogType.ScenarioName:
                            string scenarioName = logInfo.ScenarioName;
                            // .snr 拡張子がついていたら消す
                            int snrIndex = scenarioName.LastIndexOf(".snr");
                            // Strips ".snr" only when it ends the name. For example, "backup.snr"
                            // (length 10, index 6 = 10-4) becomes "backup", while "a.snr.old"
                            // (index 1, not 9-4) stays as it is.
                            if (snrIndex != -1 && snrIndex == scenarioName.Length - ".snr".Length)
                            {
                                scenarioName = scenarioName.Substring(0, snrIndex);
                            }
                            cell = SSCTableCell.CreateTextCell(scenarioName);
                            break;
                        case (int)AdmServerLogType.ComputerName:
                            cell = SSCTableCell.CreateTextCell(logInfo.ComputerName);
                            break;
                        case (int)AdmServerLogType.IP:
                            cell = SSCTableCell.CreateTextCell(logInfo.IP);
                            break;
                        case (int)AdmServerLogType.MacAddress:
                            {
                                string url = string.Format("javascript:openComputerDetail(\"{0}\");", System.Web.HttpUtility.JavaScriptStringEncode(logInfo.MacAddress).Replace("%", "\\u0025"));
                                cell = SSCTableCell.CreateLinkCell(logInfo.MacAddress, url);
                            }
                            break;
                    }
                    return cell;
                }
                else
                {
                    logger.WarnFormat("{0}.LogListTableModel :: ConvertToRows, Object is Not LogInfo Type.", pageName);
                }
                // Objects that are not LogInfo produce a null cell after a warning.
                return null;
            }

            
            /// <summary>
            /// 種別カラムのセルを作成します
            /// </summary>
            /// <returns></returns>
            private SSCTableCell CreateTypeCell(LogInfo logInfo)
            {
                string imageURL = LogUtility.GetLogKindImg(logInfo);
                string logKind = LogUtility.GetLogKind(logInfo);
                // The kind text is passed as both the first and third argument, next to the kind
                // image.
                return SSCTableCell.CreateImageTextCell(logKind, imageURL, logKind);
            }
        }
        #endregion

        /// <summary>
        /// Runs the export through the asynchronous request base: GetDataCore fetches the logs and
        /// ResponseDataCore writes them as CSV.
        /// </summary>
        private class RequestScenarioExecuteResultLogData : AsynchronousRequestData
        {
            public RequestScenarioExecuteResultLogData(string sessionKey)
                : base(sessionKey)
            {
            }
            public override object GetDataCore(object parameter)
            {
                // Fetches everything in one call, capped at 1,000,000 rows, with a fixed sort key
                // and the Init operation.
                return DpmAPIManager.GetAPI(parameter.ToString()).Remote.GetAdmServerLog((int)TableViewOperation.Init, -9, 1000000, 1);
            }
            public override void ResponseDataCore(object data)
            {
                // A null or non-LogListInfo result becomes an empty list, so the export still has
                // a header row.
                var infos = data as LogListInfo;
                if (infos == null)
                {
                    infos = new LogListInfo();
                }
                
                StringBuilder csv = new StringBuilder();
                // The header row puts each localized column title in double quotes, separates
                // titles with commas and ends with CRLF, in the same column order as the on-screen
                // table.
                csv.Append("\"").Append(Msg.Text_Kind).Append("\"").Append(",");
                csv.Append("\"").Append(Msg.Text_DateTime).Append("\"").Append(",");
                csv.Append("\"").Append(Msg.Text_ScenarioName).Append("\"").Append(",");
                csv.Append("\"").Append(Msg.Text_ComputerName).Append("\"").Append(",");
                csv.Append("\"").Append(Msg.Text_IPAddress).Append("\"").Append(",");
                csv.Append("\"").Append(Msg.Text_MACAddress).Append("\"");
                csv.Append("\r\n");

                foreach (var info in infos.LogInfos)
                {
                    csv.Append("\"").Append(LogUtility.GetLogKind(info)).Append("\"").Append(",");
                    // The date is written as the raw server string, not the parsed and formatted
                    // value shown in the table.
                    csv.Append("\"").Append(info.DateTime).Append("\"").Append(",");
                    csv.Append("\"").Append(info.ScenarioName).Append("\"").Append(",");
                    // ComputerName becomes empty when null and has its quotes doubled, following
                    // CSV quoting.
                    csv.Append("\"").Append((info.ComputerName ?? string.Empty).Replace("\"", "\"\"")).Append("\"").Append(",");
                    csv.Append("\"").Append(info.IP).Append("\"").Append(",");
                    csv.Append("\"").Append(info.MacAddress).Append("\"");
                    csv.Append("\r\n");
                }

                var fileName = "log.csv";
                // The CSV text is handed to ExportCSVFile as the file "log.csv".
                DPMUtility.ExportCSVFile(fileName, csv.ToString());
            }
        }
    }
}
