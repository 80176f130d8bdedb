/*
 * Imports computer entries from an uploaded CSV file, with one page that the client calls several
 * times and that picks its step from the action request value. The "show" step clears session
 * state and returns the dialog's node path. "checkimportcondition" reads the file through
 * GetImportComputers, ParseStringLine, CheckCsvFormat and ConvertCsvFile, stores the entries in
 * session and compares them with the licence count. "ExecuteImport" hands those entries to a
 * background job, which "QueryIsImportReady" and "getresult" later poll and fetch, so the check
 * must run first in the same session. Validation and registration failures both put text, an
 * export delegate and a link flag into session, then throw; for the check step, Page_Error turns
 * that into a client error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using WebConsole.Common;
using WebConsole.Common.Util;
using WebConsole.Common.Serialize;

using WebConsole.Dpm.Util;
using WebConsole.Dpm.Business;

using Resources;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// 資源情報取込アクションページ
    /// </summary>
    public partial class Resource_View_ComputerInfoImportAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>現行フォーマットのカラム数</summary>
        private const int currentColumnCount = 8;
        /// <summary>LOGオブジェクト</summary>
        private static ILog logger = DpmLog.WebConsole;
        /// <summary>画面名</summary>
        private static readonly string pageName = typeof(Resource_View_ComputerInfoImportAction).Name;
        /// <summary>
        /// Session key for the newline-joined error text; CheckCsvFormat and the background import
        /// write it, both export delegates read it back when invoked, and RemoveSessionData clears
        /// it.
        /// </summary>
        private static readonly string errorDetailSessionID = "ComputerInfoImportAction_ErrorDetail";

        /// <summary>
        /// Typed view of the request's profile, cast from the generic context profile.
        /// </summary>
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }
        /// <summary>
        /// Typed view of the running application object, cast from the context.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        /// <summary>
        /// ページ読込時の処理
        /// </summary>
        /// <param name="sender">イベントを呼び起こしたオブジェクト</param>
        /// <param name="e">引数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            // Each action is a separate request, so state between steps lives only in session; an
            // unknown or missing action is only logged and writes no response body.
            switch (Request["action"])
            {
                case "show":                    // ダイアログを開く
                    RemoveSessionData();
                    ShowPage();
                    break;
                case "checkimportcondition":    // 取込ファイルとライセンス数のチェック
                    // Parsing and validation failures surface as exceptions from here, which
                    // Page_Error handles for this action, so a normal return means every row
                    // passed.
                    Caltetix.Dpm.Model.IComputerInfo[] computers = GetImportComputers();
                    if (null != computers)
                    {
                        // Stored for the later "ExecuteImport" request, which reads this key and
                        // then removes it.
                        Session["ComputerInfoImportAction_ImportComputers"] = computers;
                        Hashtable hashtable = new Hashtable();
                        //ライセンス数-(登録済みのコンピュータ数+取込ファイルのエントリ数)
                        IDetailSetInfo detials = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).DpmSetting.DetailSet;
                        SummaryCount smry = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetResourceSummary();
                        // Remaining licences after import = licence count − registered computers −
                        // file rows; for example 100 − 90 − 11 = −1 rejects the file, while 10
                        // rows give 0 and pass.
                        if ((detials.ServerInfo.LicenseCount - smry.ComputerCount - computers.Length) < 0)
                        {
                            // The JSON object is written only when over the limit; the client
                            // tells the cases apart because the success path writes the plain text
                            // "OK" instead.
                            hashtable.Add("inexcessoflicense", true);
                            //JSON形式でデータを返します。
                            //JSON形式の文字列へ変換します。
                            Response.Write(JsonSerializer.Instance.ToJson(hashtable));

                            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
                            return;
                        }
                        // The entries stay in session even though nothing is imported yet;
                        // "ExecuteImport" is what consumes them.
                        Response.Write("OK");
                    }
                    else
                    {
                        // Reached only if parsing yields no array; the numeric code is passed
                        // through unchanged to the shared exception type.
                        throw new InternalOperationException(DpmWebErrorCode.ERR_INVALIDCSVFILE);
                    }
                    break;
                case "ExecuteImport":
                    // All three async actions build the helper with the same session key, so the
                    // polling and result steps find the job that this step started.
                    RequestImportData requestData = new RequestImportData("ComputerInfoImportAction_ExportData");
                    // The array order must match GetDataCore, which reads the session ID at index
                    // 0 and the entries at index 1.
                    requestData.PerpareData(new object[] 
                    { 
                        Session.SessionID, Session["ComputerInfoImportAction_ImportComputers"]
                    });
                    // Removed after the entries are handed over, so a repeated "ExecuteImport"
                    // without a new check passes null instead of importing twice.
                    Session.Remove("ComputerInfoImportAction_ImportComputers");
                    break;
                case "QueryIsImportReady":
                    // Polls whether the background job for this session key has finished.
                    RequestImportData getResultData = new RequestImportData("ComputerInfoImportAction_ExportData");
                    getResultData.QueryIsReady();
                    break;
                case "getresult":
                    // Sends the job's result; ResponseDataCore is empty here, so no result body is
                    // added beyond what the base class writes.
                    RequestImportData resultData = new RequestImportData("ComputerInfoImportAction_ExportData");
                    resultData.ResponseData();
                    break;
                default: // エラー
                    // The null case is spelled out so the log line always shows a value.
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        // セッションに前回画面で使い残した情報を全部クリアする
        // 誤った情報が残る可能性があるので、不要なものをクリア
        private void RemoveSessionData()
        {
            // These three keys are set together on any error and drive the error page's export
            // link; clearing them stops an old import's errors from showing up in a new dialog.
            Session.Remove(errorDetailSessionID);
            Session.Remove("ExportErrorDetailDelegate");
            Session.Remove("ErrorPage_ShowExportLink");

            // The pending entries and the async job state are cleared too, so a reopened dialog
            // cannot import a file checked earlier.
            Session.Remove("ComputerInfoImportAction_ImportComputers");
            Session.Remove("ComputerInfoImportAction_ExportData");
        }


        /// <summary>
        /// Runs the registration as the body of the session-keyed async request; the session ID is
        /// passed in explicitly because the API is looked up by that ID rather than through the
        /// request.
        /// </summary>
        private class RequestImportData : AsynchronousRequestData
        {
            public RequestImportData(string sessionKey)
                : base(sessionKey)
            { }

            /// <summary>
            /// Returns "OK" only when every batch succeeded, because ExecuteImport throws after
            /// saving errors otherwise.
            /// </summary>
            public override object GetDataCore(object parameter)
            {
                object[] parameters = parameter as object[];
                // ToString on index 0 fails if the parameter is not the two-element object array
                // built in Page_Load.
                string sessionID = parameters[0].ToString();
                IComputerInfo[] computers = parameters[1] as IComputerInfo[];
                ExecuteImport(sessionID, computers);
                return "OK";
            }

            /// <summary>
            /// Left empty: the import result itself carries nothing to write back.
            /// </summary>
            public override void ResponseDataCore(object data)
            {

            }

            /// <summary>
            /// 資源情報取込処理
            /// </summary>
            /// <param name="sessionID">セッションID</param>
            /// <param name="computers">エントリ</param>
            private void ExecuteImport(string sessionID, IComputerInfo[] computers)
            {
                // Copied into a list so GetRange can cut the batches.
                List<IComputerInfo> lstComputers = new List<IComputerInfo>(computers);
                StringBuilder errorMessages = new StringBuilder();
                bool isError = false;
                const int maxCount = 50;
                // Ceiling of count / 50: 120 entries give 3 batches, 100 give 2, and 0 give none,
                // so an empty array registers nothing and reports no error.
                int roopCount = (lstComputers.Count % maxCount == 0) ? (lstComputers.Count / maxCount) : (lstComputers.Count / maxCount + 1);
                for (int i = 0; i < roopCount; i++)
                {
                    // The last batch takes the remainder, for example 120 − 2 × 50 = 20, while
                    // every other batch takes exactly 50, so GetRange never runs past the end.
                    try
                    {
                        // 取込ファイルのエントリが50件を超える場合は、50件ずつに分割して登録
                        DpmAPIManager.GetAPI(sessionID).Resource.AddComputer(lstComputers.GetRange((0 + i * maxCount), ((i == roopCount - 1) ? (lstComputers.Count - i * maxCount) : maxCount)), true, false, AssignmentMode.Default, AddMachineType.UNSET);
                    }
                    catch (OperationException ex)
                    {
                        // A failing batch does not stop the others; its message is appended and
                        // the loop moves on, so entries in later batches may still be registered.
                        errorMessages.Append(ConvertErrMsgStyle(ex));
                        isError = true;
                        continue;
                    }
                }
                // Errors are reported only after every batch has been tried, so the error text
                // covers all failed batches at once.
                if (isError)
                {
                    SaveDataToSession(errorDetailSessionID, errorMessages.ToString());
                    // The delegate reads the error text from session when it runs, not the string
                    // saved here, so the export reflects whatever is stored under that key at that
                    // time.
                    SaveDataToSession("ExportErrorDetailDelegate", (ExportErrorDetailDelegate)delegate
                    {
                        DPMUtility.ExportCSVFile("ErrorDetail.csv", HttpContext.Current.Session[errorDetailSessionID] as string);
                    });
                    // The flag tells the error page to show the export link for ErrorDetail.csv.
                    SaveDataToSession("ErrorPage_ShowExportLink", "true");
                    // Exceptionを作成して処理を返す(発生したエラーを、Err_OperationExceptions.htmlに渡す)
                    throw new OperationException(0, string.Empty);
                }
            }

            private string ConvertErrMsgStyle(OperationException opex)
            {
                // A null exception becomes a generic internal error built from the resource
                // message.
                if (opex == null)
                {
                    throw new OperationException(0, Resources.Messages.Msg_Error_Internal);
                }
                // Only the exact InternalOperationException type is rethrown unchanged; because
                // this runs inside the batch catch, it escapes the loop and the remaining batches
                // are skipped.
                if (opex.GetType() == typeof(InternalOperationException))
                {
                    throw opex;
                }

                // The message is treated as ';'-separated parts; empty parts, for example from a
                // trailing ';', are dropped.
                string[] innerErrs = CommonUtility.StringSplit(opex.Message, ';');
                StringBuilder content = new StringBuilder();
                foreach (string innerErr in innerErrs)
                {
                    if (!string.IsNullOrEmpty(innerErr))
                    {
                        // Splitting at the last ':' keeps any earlier colons in the first line;
                        // "host01:already exists" becomes the two lines "host01" and "already
                        // exists".
                        int sprIndex = innerErr.LastIndexOf(':');
                        if (-1 != sprIndex)
                        {
                            // Two lines per part match the layout CheckCsvFormat uses: the entry
                            // first, then its message.
                            content.AppendLine(innerErr.Substring(0, sprIndex));
                            content.AppendLine(innerErr.Substring(sprIndex + 1));
                        }
                        else
                        {
                            content.AppendLine(innerErr);
                        }
                    }
                }
                return content.ToString();
            }
        }

        /// <summary>
        /// ダイアログの表示処理
        /// </summary>
        private void ShowPage()
        {
            logger.DebugFormat("Enter : {0} :: ShowPage", pageName);

            //返却用のデータを作成します。
            Hashtable hashtable = new Hashtable();
            // The localized dialog title becomes the last element of the returned node path.
            string strTitle = Resources.Message.DPM.Global.Title_ComputerInfoImport;
            // The entry is built from the request "id" value and a link that does nothing, so the
            // path is shown but not navigated.
            hashtable.Add("nodepath", DPMUtility.GetNodepath(Request["id"], strTitle, "javascript:return void(0);"));
            Response.Write(JsonSerializer.Instance.ToJson(hashtable));

            logger.DebugFormat("Exit : {0} :: ShowPage", pageName);
        }

        /// <summary>
        /// コンピュータ情報取込CSVファイルを読み込み、エントリに変換する
        /// </summary>
        private Caltetix.Dpm.Model.IComputerInfo[] GetImportComputers()
        {
            logger.DebugFormat("Enter : {0} :: GetImportComputers", pageName);

            // ファイルのエンコードを判断
            ImportFileEncoding converted = 0;
            try
            {
                // If the request value cannot be converted, the warning is logged and converted
                // keeps 0, so the switch below still picks a reader.
                converted = (ImportFileEncoding)CommonUtility.ConvertStringToEnum(typeof(ImportFileEncoding), Request["fileEncoding"]);
            }
            catch
            {
                logger.WarnFormat("Failed to convert ImportFileEncoding : {0}.", Request["fileEncoding"]);
            }

            HttpPostedFile File = this.GetImoprtFile();

            // ストリームを作成
            StreamReader sr = null;
            // Any value other than ShiftJis or Latin1 is read as UTF-8.
            switch (converted)
            {
                case ImportFileEncoding.ShiftJis:
                    sr = new StreamReader(File.InputStream, Encoding.GetEncoding("shift_jis"));
                    break;
                case ImportFileEncoding.Latin1:
                    sr = new StreamReader(File.InputStream, Encoding.GetEncoding("iso-8859-1"));
                    break;
                case ImportFileEncoding.Utf8:
                default:
                    sr = new StreamReader(File.InputStream, Encoding.UTF8);
                    break;
            }

            // 読み込む
            string buf = string.Empty;
            // The whole file is read into memory at once; closing the reader in finally also
            // closes the upload stream, even when reading fails.
            try
            {
                buf = sr.ReadToEnd();
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            //データのチェックを行います。
            string[][] tempCsvFile;
            // Parsing and checking happen before conversion, so ConvertCsvFile only ever sees rows
            // that passed CheckCsvFormat, already lower-cased and with the group prefix stripped.
            try
            {
                tempCsvFile = this.ParseStringLine(buf);
            }
            catch (Exception exception)
            {
                // An InternalOperationException is rethrown as is so its code, and any error
                // detail already put in session, reach Page_Error unchanged.
                if (exception is InternalOperationException)
                {
                    throw;
                }

                // Any other failure is wrapped into the page's exception type, keeping its message
                // and the original as inner exception.
                throw new InternalOperationException(exception.Message, exception);
            }

            //チェックしたデータをデータの形式に変換します。
            var computers = this.ConvertCsvFile(tempCsvFile);

            logger.DebugFormat("Exit : {0} :: GetImportComputers", pageName);
            return computers;
        }

        private HttpPostedFile GetImoprtFile()
        {
            // A request with no file part at all gets a different code from an empty file.
            if (Request.Files.Count <= 0)
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_CSV_FILENOTFOUND);
            }

            // Only the first uploaded file is used; any others are ignored.
            HttpPostedFile file = Request.Files.Get(0);

            // アップロードされていない
            if (null == file || file.ContentLength <= 0)
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_INVALIDCSVFILE);
            }

            return file;
        }

        /// <summary>
        /// CSVFileをエントリに変換します。
        /// </summary>
        /// <param name="csvData"></param>
        /// <returns></returns>
        private IComputerInfo[] ConvertCsvFile(string[][] csvData)
        {
            logger.DebugFormat("Enter : {0} :: ConvertCsvFile", pageName);

            IComputerInfo[] computers = null;
            // One entry per parsed row in file order; zero data rows give an empty array, not
            // null.
            computers = new IComputerInfo[csvData.Length];
            for (int i = 0; i < csvData.Length; i++)
            {
                computers[i] = new ComputerInfo();
                computers[i].MachineInfo.HostName = csvData[i][CSVParser.COLINDEX_HOSTNAME];
                computers[i].MachineInfo.ComputerName = csvData[i][CSVParser.COLINDEX_IDENTNAME];
                // Every entry gets the same fixed group ID, and the group is carried by
                // FullGroupPath from the file.
                computers[i].MachineInfo.GroupId = "-1";
                computers[i].MachineInfo.FullGroupPath = csvData[i][CSVParser.COLINDEX_GRPPATH];
                // "--" marks an unset field: the MAC list is then left at the entry's default, and
                // any other text goes through ReadMutilMAC.
                if (!csvData[i][CSVParser.COLINDEX_MACADDR].Equals("--"))
                {
                    string sourceMac = csvData[i][CSVParser.COLINDEX_MACADDR];
                    computers[i].MachineInfo.MACAddress = DataAccessHelper.ReadMutilMAC(sourceMac);
                }
                if (!csvData[i][CSVParser.COLINDEX_IPADDR].Equals("--"))
                {
                    string sourceIPAddr = csvData[i][CSVParser.COLINDEX_IPADDR];
                    computers[i].MachineInfo.IP = DataAccessHelper.ReadMutilIP(sourceIPAddr);
                }

                // Must run after the MAC list is set, because the primary MAC read here comes from
                // it.
                computers[i].MachineInfo.AUTimeSettingInfo.MacAddress = computers[i].MachineInfo.PrimaryMACAddress;

                KernelInfo kernel = null;
                try
                {
                    // An explicit kernel ID builds a kernel with an empty model name; a "--"
                    // display name then becomes empty.
                    if (!csvData[i][CSVParser.COLINDEX_KERNELID].Equals("--"))
                    {
                        kernel = new KernelInfo(string.Empty,//機種名を不明とします。
                           csvData[i][CSVParser.COLINDEX_KERNELID]);
                        if (!csvData[i][CSVParser.COLINDEX_KERNELDISPNAME].Equals("--"))
                        {
                            kernel.SetDispName = csvData[i][CSVParser.COLINDEX_KERNELDISPNAME];
                        }
                        else
                        {
                            kernel.SetDispName = string.Empty;
                        }
                    }
                    else
                    {
                        // With no kernel ID an empty kernel is still attached, so the entry never
                        // carries a null kernel object.
                        kernel = new KernelInfo(string.Empty, string.Empty);
                        kernel.SetDispName = string.Empty;
                    }
                    computers[i].MachineInfo.KernelInfo = kernel;
                    computers[i].MachineInfo.UUID = string.Empty;
                    // UUID defaults to empty and is copied into the time-setting info only when
                    // the file gives one.
                    if (!csvData[i][CSVParser.COLINDEX_UUID].Equals("--"))
                    {
                        computers[i].MachineInfo.UUID = csvData[i][CSVParser.COLINDEX_UUID];
                        computers[i].MachineInfo.AUTimeSettingInfo.UUID = computers[i].MachineInfo.UUID;
                    }
                }
                catch
                {
                    // Any failure while building the kernel or UUID fails the whole file with a
                    // single code rather than skipping the row.
                    throw new InternalOperationException(DpmWebErrorCode.ERR_INVALIDCSVFILE);
                }
            }

            logger.DebugFormat("Exit : {0} :: ConvertCsvFile", pageName);
            return computers;
        }

        /// <summary>
        /// csvファイル（文字列）の行情報を解析
        /// </summary>
        /// <param name="str">csvファイルの内容（文字列）</param>
        private string[][] ParseStringLine(string str)
        {
            logger.DebugFormat("Enter : {0} :: ParseStringLine", pageName);

            // An empty or null file is rejected before any header detection.
            if (string.IsNullOrEmpty(str))
            {
                logger.ErrorFormat("{0} :: ParseStringLine : CSV file's content is empty.", pageName);
                throw new InternalOperationException(DpmWebErrorCode.ERR_INVALIDCSVFILE);
            }

            // One reader serves both the header loop and the data loop, so data rows start right
            // after whatever lines the header loop consumed.
            StringReader sr = new StringReader(str);

            // Column count taken from the title line; every data row must match it exactly.
            int iColumnCount = 0;
            string strLine = null;
            // Set after a "Version:" line so the next pass consumes the column-title line and then
            // stops.
            bool titleRead = false; // バージョン情報を読んだかを判定するフラグ
            CSVFileVersion version = CSVFileVersion.Unknown;

            // 1行目を読み込む
            while ((null != (strLine = sr.ReadLine())) && !string.Empty.Equals(strLine = strLine.Trim()))
            {
                // The loop stops at end of file or at the first blank line; a blank first line
                // therefore leaves the version Unknown and the file is rejected.
                if (titleRead)
                {
                    break;
                }

                // 項目タイトル情報を取得
                version = this.GetCSVFileVersion(strLine, ref iColumnCount);
                // For the older formats the first line is itself the title, so one line is
                // consumed; for the versioned header, the title line after it is consumed too.
                if (version != CSVFileVersion.DPM6_0_2)
                {
                    // DPM6.0.2より前のバージョンの場合には何もしない
                    break;
                }
                // DPM6.0.2の場合にはもう1行読んでおく
                titleRead = true;
            }
            logger.InfoFormat("{0} :: ParseStringLine : CSV file's version is {1}.", pageName, Enum.GetName(typeof(CSVFileVersion), version));

            // Unknown covers a missing header and an unrecognized "Version:" value, which both
            // leave the column count at 0.
            if (version == CSVFileVersion.Unknown)
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_INVALIDCSVFILE); // 未知のバージョンの場合にはエラーとする
            }

            // 確定したバージョンごとにエントリの情報を保持
            object[] info = null; 
            // Each int entry is an offset, with cell i = field (i − offset), and each string entry
            // is copied literally. For 4.x: cell 0 = field 0, cell 1 = "", cells 2–3 = fields 1–2,
            // cells 4–7 = "--". For 5.x the same, except cell 7 = field 7. For 6.0: cell 1 = "",
            // cells 2–7 = fields 1–6. For the versioned format, cell i = field i.
            switch (version)
            {
                case CSVFileVersion.DPM4_x:
                    info = new object[]{
                        0, string.Empty, 1, 1, "--", "--", "--", "--"
                    };
                    break;
                case CSVFileVersion.DPM5_x:
                    info = new object[]{ 
                        0, string.Empty, 1, 1, "--", "--", "--", 0  
                    };
                    break;
                case CSVFileVersion.DPM6_0:
                    info = new object[]{ 
                        0, string.Empty, 1, 1, 1, 1, 1, 1
                    };
                    break;
                case CSVFileVersion.DPM6_0_2:
                    info = new object[]{ 
                        0, 0, 0, 0, 0, 0, 0, 0
                    };
                    break;
            }

            CSVParser parser = new CSVParser();
            List<string[]> rowData = new List<string[]>();
            List<string> rowString = new List<string>();
            // 取込データの解析を行います。
            // 解析に問題がなければrowDataにデータを格納します。
            while (null != (strLine = sr.ReadLine()))
            {
                // Blank lines between or after rows are skipped here, unlike in the header loop.
                if (string.Empty.Equals(strLine = strLine.Trim()))
                {
                    // 空行は無視する。
                }
                else
                {
                    // Each row is parsed by the same parser instance, so GetSize and GetField
                    // refer to the line set here.
                    parser.SetLine(strLine);
                    //タイトルと行のカラム数が異なる場合
                    if (iColumnCount != parser.GetSize())
                    {
                        // One row whose field count differs from the title stops the whole file at
                        // once, before any field checks.
                        throw new InternalOperationException(DpmWebErrorCode.ERR_INVALIDCOLCOUNT);
                    }

                    // csvの1行文のデータを格納
                    string[] cell = new string[8];

                    // エントリの情報に応じた処理
                    for (int i = 0; i < 8; i++)
                    {
                        if (info[i] is int) // GetField内で列番号-1してエラーにならないようにcolumnの数で補正
                        {
                            cell[i] = parser.GetField((i - (int)info[i]));//データがなければ、nullが取得される
                        }
                        else
                        {
                            // The literal string is what later checks see, so a "--" filled in
                            // here counts as an unset field.
                            cell[i] = (string)info[i];
                        }
                    }

                    // The raw trimmed line is kept next to the cells so that error messages can
                    // quote the row exactly as written.
                    rowString.Add(strLine);
                    rowData.Add(cell);
                }
            }

            //一時的な配列をリストに変換します。
            string[][] csvData = rowData.ToArray();
            //データのチェックをします。
            CheckCsvFormat(csvData, rowString.ToArray(), version);

            logger.DebugFormat("Exit : {0} :: ParseStringLine", pageName);
            return csvData;
        }

        /// <summary>
        /// 取込データのフォーマットチェック
        /// エラーがある場合はエラー内容をセッションに格納し、エラー(InternalOperationException)を作成して返却する
        /// </summary>
        private void CheckCsvFormat(string[][] csvData, string[] strLineCsvData, CSVFileVersion version)
        {
            logger.DebugFormat("Enter : {0} :: CheckCsvFormat", pageName);

            // 取込ファイルの内容にフォーマットエラーがあった場合は、エラー内容を表示する
            StringBuilder errorDetail = new StringBuilder();
            string errMessage = string.Empty;

            // Every row and field is checked and all messages are collected, so one upload reports
            // every bad row instead of stopping at the first.
            for (int row = 0; row < csvData.Length; row++)
            {
                // A row is rejected for missing identity only when both its MAC and UUID are "--";
                // one of them alone is allowed.
                bool candidate_unset_macaddr = false;
                bool candidate_unset_uuid = false;

                for (int iIndex = 0; iIndex < csvData[row].Length; iIndex++)
                {
                    #region コンピュータ名
                    if (iIndex == CSVParser.COLINDEX_HOSTNAME)
                    {
                        
                        // The checks run as an else-if chain, so each field adds at most one
                        // message: empty, then longer than 63, then all digits, then a forbidden
                        // character.
                        int iHostname = csvData[row][iIndex].Length;
                        if (0 == iHostname)
                        {
                            errMessage = (string)GetLocalResourceObject("Msg_Error_NoComputerName");
                            // Each error adds the original line, then the message, with &quot;
                            // turned back into a real quote for the exported text.
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                        else if (63 < iHostname)
                        {
                            errMessage = (string)GetLocalResourceObject("Msg_Warning_InvalidComuterLength");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                        else if (IsNumericalValue(csvData[row][iIndex]))
                        {
                            //コンピュータ名が数値だけの場合はエラー
                            errMessage = (string)GetLocalResourceObject("Msg_Error_InvalidComputerName2");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                        else if (csvData[row][iIndex].IndexOfAny(new char[]{'!','"','#','$','&','\'',
                                '%','=','~','|','^','\\','@','[',']','`','{','}',';',':','+','*',',','<','>',
                                '/','?',' ', '.'}) != -1)
                        {
                            //"!,#,$,&,*,@,.,",",/,:,{,},[,],\,|,+,%,`,^,’,,",\ スペース",",",;",<",=",>",?
                            //記号の含んだ分はここでエラーフラグをたてます。
                            //以下の記号は使用不可です
                            errMessage = (string)GetLocalResourceObject("Msg_Error_InvalidComputerName");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                    }
                    #endregion

                    #region インベントリ名
                    else if (iIndex == CSVParser.COLINDEX_IDENTNAME)
                    {
                        // Unlike the computer name, an empty name here is accepted; only length,
                        // all digits and forbidden characters are checked.
                        int iIdentname = csvData[row][iIndex].Length;
                        if (63 < iIdentname)
                        {
                            errMessage = (string)GetLocalResourceObject("Msg_Warning_InvalidIdentLength");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                        else if (IsNumericalValue(csvData[row][iIndex]))
                        {
                            //インベントリ名が数値だけの場合はエラー
                            errMessage = (string)GetLocalResourceObject("Msg_Error_InvalidIdentName2");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                        else if (csvData[row][iIndex].IndexOfAny(new char[]{'!','"','#','$','&','\'',
                                '%','=','~','|','^','\\','@','[',']','`','{','}',';',':','+','*',',','<','>',
                                '/','?',' ', '.'}) != -1)
                        {
                            //"!,#,$,&,*,@,.,",",/,:,{,},[,],\,|,+,%,`,^,’,,",\ スペース",",",;",<",=",>",?
                            //記号の含んだ分はここでエラーフラグをたてます。
                            //以下の記号は使用不可です
                            errMessage = (string)GetLocalResourceObject("Msg_Error_InvalidIdentName");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                    }
                    #endregion

                    #region グループパス
                    else if (iIndex == CSVParser.COLINDEX_GRPPATH)
                    {
                        // Only the two oldest formats strip one leading '#'; the cell is changed
                        // in place, so the converted entry gets the path without it.
                        if (version == CSVFileVersion.DPM4_x || version == CSVFileVersion.DPM5_x)
                        {
                            if (csvData[row][iIndex].StartsWith("#"))
                            {
                                // 先頭の#を取り除く
                                csvData[row][iIndex] = csvData[row][iIndex].Substring(1);
                            }
                        }

                        // Depth counts non-empty '/' segments: "/" or "//" gives depth 0 and
                        // fails, while "a//b" gives 2 and passes.
                        int iGrppath = csvData[row][iIndex].Length;
                        int iGrpdepth = 0;
                        // The '#' strip above must come first, so both the depth and the ';' check
                        // see the stripped path.
                        foreach (string grp in csvData[row][iIndex].Split('/'))
                        {
                            if (!string.IsNullOrEmpty(grp))
                            {
                                iGrpdepth++;
                            }
                        }

                        if (0 == iGrppath || 0 == iGrpdepth)
                        {
                            errMessage = (string)GetLocalResourceObject("Msg_Error_NoGroupPath");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                        else if (csvData[row][iIndex].Contains(";"))
                        {
                            errMessage = (string)GetLocalResourceObject("Msg_Error_InvalidGroupName");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                    }
                    #endregion

                    #region MACアドレス
                    else if (iIndex == CSVParser.COLINDEX_MACADDR)
                    {
                        // Lower-casing in place comes before the format check, which accepts only
                        // lowercase hex, and the converted entry receives the lowered text.
                        csvData[row][iIndex] = csvData[row][iIndex].ToLower();
                        if (csvData[row][iIndex].Equals("--"))
                        {
                            candidate_unset_macaddr = true;
                        }
                        else
                        {
                            if (csvData[row][iIndex] == null)
                            {
                                logger.Error("Parameter is null.");
                                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                            }
                            // Several MACs in one cell are separated by '|'.
                            string[] macAddresses = CommonUtility.StringSplit(csvData[row][iIndex], '|');
                            int macAddrCount = macAddresses.Length;
                            // Each MAC is 17 characters, with one separator between them: one MAC
                            // needs 17 characters, two need 35, three need 53.
                            if (csvData[row][iIndex].Length != ((17 * macAddrCount) + (macAddrCount - 1)))
                            {
                                errMessage = (string)GetLocalResourceObject("Msg_Warning_InvalidMAC");
                                errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                            }
                            else
                            {
                                // The first bad MAC adds one message and ends the loop, so a row
                                // never gets more than one MAC message.
                                foreach (string macAddress in macAddresses)
                                {
                                    //XX-XX-XX-XX-XX-XX
                                    if (!CheckMacAddressFormat(macAddress))
                                    {
                                        errMessage = (string)GetLocalResourceObject("Msg_Warning_InvalidMAC");
                                        errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region IPアドレス
                    else if (iIndex == CSVParser.COLINDEX_IPADDR)
                    {
                        // Lower-cased in place like the MAC, and "--" skips every IP check.
                        csvData[row][iIndex] = csvData[row][iIndex].ToLower();
                        if (!csvData[row][iIndex].Equals("--"))
                        {
                            if (csvData[row][iIndex] == null)
                            {
                                logger.Error("Parameter is null.");
                                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                            }
                            // The same ReadMutilIP splitting is used later in ConvertCsvFile, so
                            // the checked list is the one that gets stored.
                            string[] ipAddresses = DataAccessHelper.ReadMutilIP(csvData[row][iIndex]);
                            int ipAddrCount = ipAddresses.Length;
                            // Each IPv4 text is 7 to 15 characters, with one separator between
                            // addresses: two addresses must total between 15 and 31 characters.
                            if (csvData[row][iIndex].Length < ((7 * ipAddrCount) + (ipAddrCount - 1))
                                || csvData[row][iIndex].Length > ((15 * ipAddrCount) + (ipAddrCount - 1))
                                )
                            {
                                errMessage = (string)GetLocalResourceObject("Msg_Error_InvalidIPaddr");
                                errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                            }
                            else
                            {
                                foreach (string ipAddress in ipAddresses)
                                {
                                    //XXX.XXX.XXX.XXX
                                    if (!(CheckIPAddressFormat(ipAddress)))
                                    {
                                        errMessage = (string)GetLocalResourceObject("Msg_Error_InvalidIPaddr");
                                        errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region カーネル名
                    else if (iIndex == CSVParser.COLINDEX_KERNELDISPNAME)
                    {
                        // Null counts as missing here, since GetField can return null when a row
                        // has fewer fields.
                        if (string.IsNullOrEmpty(csvData[row][iIndex]))
                        {
                            errMessage = (string)GetLocalResourceObject("Msg_Error_InvalidKernelDispName");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                    }
                    #endregion
                    #region カーネルID
                    else if (iIndex == CSVParser.COLINDEX_KERNELID)
                    {
                        if (string.IsNullOrEmpty(csvData[row][iIndex]))
                        {
                            errMessage = (string)GetLocalResourceObject("Msg_Error_InvalidKernelID");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                    }
                    #endregion

                    #region 固有ID
                    else if (iIndex == CSVParser.COLINDEX_UUID)
                    {
                        // A "--" UUID only marks the row for the combined MAC check below; other
                        // values must be 36 lowercase characters in the 8-4-4-4-12 layout.
                        csvData[row][iIndex] = csvData[row][iIndex].ToLower();
                        if (csvData[row][iIndex].Equals("--"))
                        {
                            candidate_unset_uuid = true;
                        }
                        else if (csvData[row][iIndex].Length != 36
                            || !CheckUUIDFormat(csvData[row][iIndex])
                            )
                        {
                            errMessage = (string)GetLocalResourceObject("Msg_Warning_InvalidUUID");
                            errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                        }
                    }
                    #endregion
                }

                // Evaluated once per row, after all fields, because both flags must be known.
                if(candidate_unset_uuid)
                {
                    if(candidate_unset_macaddr)
                    {
                        errMessage = (string)GetLocalResourceObject("Msg_Error_NoUUIDMac");
                        errorDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[row], errMessage.Replace("&quot;", "\""));
                    }
                }
            }
            // Nothing is stored or thrown when every row passed, so a valid file leaves these
            // session keys untouched.
            if (errorDetail.Length > 0)
            {
                // エラーを自分以外で表示するために、セッションに格納をする
                Session[errorDetailSessionID] = errorDetail.ToString();
                // Same export delegate as the background import, reading the session text when the
                // link is used.
                Session["ExportErrorDetailDelegate"] = (ExportErrorDetailDelegate)delegate
                {
                    DPMUtility.ExportCSVFile("ErrorDetail.csv", HttpContext.Current.Session[errorDetailSessionID] as string);
                };
                Session["ErrorPage_ShowExportLink"] = "true";

                // Exceptionを作成して処理を返す(発生したエラーを、Err_OperationExceptions.htmlに渡す)
                Exception exception = new InternalOperationException(string.Empty);
                // The message is empty because the details live in session; Page_Error hands this
                // exception on to the client.
                throw exception;
            }

            logger.DebugFormat("Exit : {0} :: CheckCsvFormat", pageName);
        }

        /// <summary>
        /// MACアドレスのフォーマットチェック
        /// </summary>
        /// <param name="strMacAddress">XX-XX-XX-XX-XX-XX</param>
        /// <returns>TRUE：Correct - FALSE：Error</returns>
        private bool CheckMacAddressFormat(string strMacAddress)
        {
            // The loop does not check length on its own; it relies on the total-length check in
            // CheckCsvFormat.
            for (int cnt = 0; cnt < strMacAddress.Length; cnt++)
            {
                char readbuf = strMacAddress[cnt];

                // Positions 2, 5, 8, 11 and 14 (index mod 3 = 2) must be '-'; every other
                // character must be 0–9 or lowercase a–f.
                if ((cnt % 3) == 2)
                {
                    if (readbuf != '-')
                    {
                        logger.DebugFormat("Exit : {0} :: CheckMacAddressFormat", pageName);
                        return false;
                    }
                }
                else if (('0' > readbuf) || (readbuf > '9'))
                {
                    // Uppercase hex fails here, which is why the caller lower-cases the cell
                    // first.
                    if (('a' > readbuf) || (readbuf > 'f'))
                    {
                        logger.DebugFormat("Exit : {0} :: CheckMacAddressFormat", pageName);
						return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// IPアドレスチェック
        /// </summary>
        /// <param name="strMacAddress">XXX.XXX.XXX.XXX</param>
        /// <returns>TRUE：Correct - FALSE：Error</returns>
        private bool CheckIPAddressFormat(string strMacAddress)
        {
            Regex regex = new Regex(
                @"^((25[0-5]|2[0-4][0-9]|[1]{1}[0-9]{2}|[1-9]{1}[0-9]{1}|[0-9])\.){3,3}(25[0-5]|2[0-4][0-9]|[1]{1}[0-9]{2}|[1-9]{1}[0-9]{1}|[0-9])$");

            return regex.IsMatch(strMacAddress);
        }

        /// <summary>
        /// UUIDチェック
        /// </summary>
        /// <param name="strUUID">UUID</param>
        /// <returns>TRUE：Correct - FALSE：Error</returns>
        private bool CheckUUIDFormat(string strUUID)
        {
            // Length is checked by the caller; this only checks character positions.
            for (int cnt = 0; cnt < strUUID.Length; cnt++)
            {
                char readbuf = strUUID[cnt];

                // Indexes 8, 13, 18 and 23 are the hyphens of the 8-4-4-4-12 layout.
                if (cnt == 8 || cnt == 13 || cnt == 18 || cnt == 23)
                {
                    if (readbuf != '-')
                    {
                        logger.DebugFormat("Exit : {0} :: CheckUUIDFormat", pageName);
                        return false;
                    }
                }
                else if ('0' > readbuf || readbuf > '9')
                {
                    // As with MACs, only lowercase hex is accepted, so the cell is lower-cased
                    // before this runs.
                    if ('a' > readbuf || readbuf > 'f')
                    {
                        logger.DebugFormat("Exit : {0} :: CheckUUIDFormat", pageName);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 数値だけの文字列かチェックする
        /// </summary>
        /// <param name="str">対象文字列</param>
        /// <returns>TRUE：数値のみ - FALSE：数値以外を含む</returns>
        private bool IsNumericalValue(string str)
        {
            // Empty or null returns false, so an empty name is not counted as all digits.
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            int length = str.Length;
            // Only ASCII '0'–'9' count: "123" is true, "12a" and "１２" are false.
            for (int i = 0; i < length; i++)
            {
                if (str[i] < '0' || str[i] > '9')
                {
                    logger.DebugFormat("Exit : {0} :: IsNumericalValue", pageName);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// CSVファイルのバージョンを判別する
        /// </summary>
        /// <param name="strTitle">csvファイルの1行目から得た情報</param>
        /// <param name="iColumnCount">項目数を格納する変数（ref)</param>
        private CSVFileVersion GetCSVFileVersion(string strTitle, ref int iColumnCount)
        {
            CSVFileVersion version = CSVFileVersion.Unknown;

            // DPM 6.0.2の場合はもう1行読む必要がある
            if (strTitle.StartsWith("Version:", StringComparison.OrdinalIgnoreCase))
            {
                // Substring(8) drops the 8-character "Version:" prefix (matched
                // case-insensitively) and any spaces after it.
                string headerVersion = strTitle.Substring(8).TrimStart();
                // Only "1.0" is recognized; any other value keeps Unknown and leaves the column
                // count unchanged.
                switch (headerVersion)
                {
                    case "1.0":
                        version = CSVFileVersion.DPM6_0_2;
                        iColumnCount = 8;
                        break;
                }
            }
            else
            {
                // Splitting on every comma gives the title's column count.
                string[] strArray = strTitle.Split(',');

                // バージョン判別情報をセット
                if (strArray.Length == 7)
                {
                    // A 7-column title that contains the IP address caption from either the
                    // Japanese or the English resource is the 6.0 layout; any other 7-column title
                    // is 4.x.
                    if (strTitle.Contains(Resources.Messages.ResourceManager.GetString("Text_IPAddress", System.Globalization.CultureInfo.GetCultureInfo("ja")))
                    || strTitle.Contains(Resources.Messages.ResourceManager.GetString("Text_IPAddress", System.Globalization.CultureInfo.GetCultureInfo("en"))))
                    {
                        version = CSVFileVersion.DPM6_0;
                    }
                    else
                    {
                        version = CSVFileVersion.DPM4_x;
                    }
                }
                else if (strArray.Length == 8)
                {
                    // Every 8-column title is taken as 5.x, whatever its captions say.
                    version = CSVFileVersion.DPM5_x;
                }
                else
                {
                    // Any other column count fails before the column count is set.
                    throw new InternalOperationException(DpmWebErrorCode.ERR_INVALIDCOLCOUNT);
                }
                // CSVファイルにデータを含める場合のカラム数をセット
                iColumnCount = strArray.Length;
            }
            return version;
        }

        /// <summary>
        /// ページエラー時の処理
        /// </summary>
        /// <param name="sender">イベントを呼び起こしたオブジェクト</param>
        /// <param name="e">引数</param>
        protected void Page_Error(object sender, EventArgs e)
        {


            logger.DebugFormat("Enter : {0} :: Page_Error", pageName);
            // Only the check step handles its own errors here; every other action falls through to
            // the base page handler.
            if ("checkimportcondition".Equals(Request["action"]))
            {
                // 例外をこのページで処理する
                Exception ex = Server.GetLastError();
                if (null == ex)
                {
                    logger.DebugFormat("Exit : {0} :: Page_Error because exception is null", pageName);
                    return;
                }

                // An abort from ending the response is not an error, so it is cleared without a
                // message.
                if (ex is System.Threading.ThreadAbortException)
                {
                    // Response.End()が読み込まれた時に発生する例外を処理するロジック
                    Server.ClearError();
                    return;
                }
                else if (ex is System.UnauthorizedAccessException)
                {
                    // ログアウト
                    LogOnManager.DPMLogout();

                    // エラーチェーンにはしない
                    Server.ClearError();

                    logger.DebugFormat("Exit : {0} :: Page_Error because UnauthorizedAccessException", pageName);
                    return;
                }

                // Other exceptions are converted for the client and queued, then cleared so they
                // do not go on to the generic error chain.
                SSCExceptionHandler.Instance.Push(DPMUtility.ConvertToClientException(ex));
                Server.ClearError();
                ExitSSCExceptionByJson(false, false);
            }
            else
            {
                // Other actions are left to the base handler.
                base.Page_Error(sender, e);
            }

            logger.DebugFormat("Exit : {0} :: Page_Error", pageName);
        }

        /// <summary>
        /// Unknown is the first member and so the enum's default value; only header detection sets
        /// any other member.
        /// </summary>
        private enum CSVFileVersion
        {
            Unknown,
            DPM4_x,
            DPM5_x,
            DPM6_0,
            DPM6_0_2
        }
    }
}
