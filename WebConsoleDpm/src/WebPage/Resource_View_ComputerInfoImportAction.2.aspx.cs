/*
 * Imports computers from an uploaded CSV file, dispatching each request on its "action" value and
 * writing the reply straight to the response. For "checkimportcondition", the first posted file is
 * decoded, parsed, validated row by row, converted to IComputerInfo objects, checked against the
 * license count and kept in session. "ExecuteImport" hands that array to a RequestImportData
 * object, which registers the computers in batches of 50; "QueryIsImportReady" and "getresult"
 * reach the same object through the same session key. Validation and import failures both leave
 * error text, an export delegate and a flag in session under shared keys, and "show" clears them.
 * Exceptions raised during "checkimportcondition" are returned as JSON by Page_Error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.IO;
using System.Text.RegularExpressions;

using log4net;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using WebConsole.Dpm.Util;
using WebConsole.Dpm.Business;
using WebConsole.Common.Util;
using WebConsole.Common.ExceptionHandling;
using WebConsole.Common.ExceptionHandling.Exceptions;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_ComputerInfoImportAction : WebConsole.Dpm.Util.SSCPage
    {
        #region Private Const
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Resource_View_ComputerInfoImportAction).Name;
        /// <summary>
        /// Session key for the accumulated error text; both CheckCsvFormat and ExecuteImport write
        /// it, and the export delegates read it back from the session when the CSV is produced.
        /// </summary>
        private static readonly string errorDetailSessionID = "ComputerInfoImportAction_ErrorDetail";

        #endregion

        #region Public Properties
        /// <summary>
        /// profileを取得します。
        /// </summary>
        protected ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }
        /// <summary>
        /// Applicationを取得します。
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// Each request carries one action, and every branch writes its reply directly to Response.
        /// A missing or unknown action only logs a warning and writes nothing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            switch (Request["action"])
            {
                case "show":
                    {
                        // Clears what an earlier import left in session, so stale error details or
                        // pending computers are not carried into a new run.
                        RemoveSessionData();
                        ShowPage();
                        break;
                    }
                case "checkimportcondition":
                    {
                        IComputerInfo[] importComputers = GetImportComputers();
                        if (importComputers != null)
                        {
                            // Kept in session because ExecuteImport arrives as a separate request;
                            // that case reads the array and then removes it.
                            Session["ComputerInfoImportAction_ImportComputers"] = importComputers;

                            Hashtable data = new Hashtable();

                            IDetailSetInfo detailSetInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).DpmSetting.DetailSet;
                            SummaryCount summaryCount = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetResourceSummary();

                            // The import is refused only when it would go below zero. Example:
                            // LicenseCount 100, ComputerCount 95, 6 rows gives -1, so the reply is
                            // {"inexcessoflicense":true}; with 5 rows it gives 0 and the reply is
                            // "OK".
                            if ((detailSetInfo.ServerInfo.LicenseCount - summaryCount.ComputerCount - importComputers.Length) < 0)
                            {
                                data.Add("inexcessoflicense", true);
                                // Returns early with JSON; the parsed computers remain in session.
                                Response.Write(JsonSerializer.Instance.ToJson(data));
                                return;
                            }

                            // A plain "OK" rather than JSON, so the client has to tell the two
                            // replies apart.
                            Response.Write("OK");
                            break;
                        }
                        throw new InternalOperationException(7830);
                    }
                case "ExecuteImport":
                    {
                        // All three asynchronous actions build a new RequestImportData with this
                        // same key, and RemoveSessionData clears it, so they share whatever the
                        // base class keeps under it.
                        RequestImportData rqData = new RequestImportData("ComputerInfoImportAction_ExportData");
                        // The array order must match what GetDataCore unpacks: the session ID at
                        // index 0, then the computers at index 1.
                        rqData.PerpareData(new object[] {
                            this.Session.SessionID,
                            Session["ComputerInfoImportAction_ImportComputers"]
                        });
                        // The computers are already referenced by the parameter array, so the
                        // session entry can be dropped here.
                        Session.Remove("ComputerInfoImportAction_ImportComputers");
           
                        break;
                    }
                case "QueryIsImportReady":
                    {
                        new RequestImportData("ComputerInfoImportAction_ExportData").QueryIsReady();
                        break;
                    }
                case "getresult":
                    {
                        new RequestImportData("ComputerInfoImportAction_ExportData").ResponseData();
                        break;
                    }
                default:
                    {
                        // Logs the literal "null" when the action parameter is absent.
                        logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                        break;
                    }
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Removes every key this page writes. The first three are set by CheckCsvFormat and by
        /// ExecuteImport alike; the last two hold the pending computers and the asynchronous
        /// request state.
        /// </summary>
        private void RemoveSessionData()
        {
            Session.Remove(errorDetailSessionID);
            Session.Remove("ExportErrorDetailDelegate");
            Session.Remove("ErrorPage_ShowExportLink");

            Session.Remove("ComputerInfoImportAction_ImportComputers");
            Session.Remove("ComputerInfoImportAction_ExportData");
        }

        #endregion

        #region ビジネスロジック

        # region 画面初期化

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void ShowPage()
        {
            logger.DebugFormat("Enter : {0} :: ShowPage", pageName);

            Hashtable data = new Hashtable();
            string pageTitle = Resources.Message.DPM.Global.Title_ComputerInfoImport;
            // Builds the navigation path from the request's id and the localized title, with a
            // link that does nothing when clicked.
            data.Add("nodepath", DPMUtility.GetNodepath(Request["id"], pageTitle, "javascript:return void(0);"));

            Response.Write(JsonSerializer.Instance.ToJson(data));

            logger.DebugFormat("Exit : {0} :: ShowPage", pageName);
        }
        #endregion

        #region Computer 情報取込

        /// <summary>
        /// Computer情報を取得します。
        /// </summary>
        /// <returns>IComputerInfo[]</returns>
        private IComputerInfo[] GetImportComputers()
        {
            logger.DebugFormat("Enter : {0} :: GetImportComputers", pageName);

            // If the fileEncoding value cannot be converted, the warning is logged and the value
            // stays default(ImportFileEncoding); the switch below then picks the reader from that
            // default.
            ImportFileEncoding fileEncoding = default(ImportFileEncoding);
            try
            {
                fileEncoding = (ImportFileEncoding)CommonUtility.ConvertStringToEnum(typeof(ImportFileEncoding), Request["fileEncoding"]);
            }
            catch
            {
                logger.WarnFormat("Failed to convert ImportFileEncoding : {0}.", Request["fileEncoding"]);
            }

            // Throws when no file was posted or when it is empty, so the reader below always has a
            // stream.
            HttpPostedFile file = GetImoprtFile();

            StreamReader sr = null;
            // Only Shift_JIS and ISO_8859_1 get their own encodings; every other value is read as
            // UTF-8.
            switch (fileEncoding)
            {
                case ImportFileEncoding.Shift_JIS:
                    {
                        sr = new StreamReader(file.InputStream, Encoding.GetEncoding("shift_jis"));
                        break;
                    }
                case ImportFileEncoding.ISO_8859_1:
                    {
                        sr = new StreamReader(file.InputStream, Encoding.GetEncoding("iso-8859-1"));
                        break;
                    }
                default:
                    {
                        sr = new StreamReader(file.InputStream, Encoding.UTF8);
                        break;
                    }
            }

            string strLineCsvData = string.Empty;
            try
            {
                // The whole upload is read into one string, and closing the reader in finally also
                // closes the posted file's stream.
                strLineCsvData = sr.ReadToEnd();
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            string[][] csvData;
            try
            {
                csvData = ParseStringLine(strLineCsvData);
            }
            catch (Exception ex)
            {
                //ここでラップするとValidate System Requirementsで失敗が発行した際に、バックスラッシュの数が加算されて失敗してしまうため
                if (ex is InternalOperationException)
                {
                    // A bare throw rethrows the InternalOperationException unchanged, keeping its
                    // message and stack trace.
                    throw;
                }
                // Any other parse failure is wrapped, keeping its message and the caught exception
                // as the inner exception.
                throw new InternalOperationException(ex.Message, ex);
            }
            // Conversion runs only after ParseStringLine has validated every row, since validation
            // failures throw before this point.
            IComputerInfo[] importComputers = ConvertCsvFile(csvData);

            logger.DebugFormat("Exit : {0} :: GetImportComputers", pageName);

            return importComputers;
        }

        /// <summary>
        /// Imoprt File を取得します。
        /// </summary>
        /// <returns>HttpPostedFile</returns>
        private HttpPostedFile GetImoprtFile()
        {
            // Only the first posted file is used. "No file at all" and "empty or null file" throw
            // with different codes.
            if (Request.Files.Count == 0)
            {
                throw new InternalOperationException(7831);
            }
            HttpPostedFile file = Request.Files.Get(0);
            if (file == null || file.ContentLength == 0)
            {
                throw new InternalOperationException(7830);
            }

            return file;
        }

        /// <summary>
        /// CSVファイルの内容からComputerを作成します。
        /// </summary>
        /// <param name="csvData">2次元配列形式に分割済みのCSVファイルの内容</param>
        /// <returns></returns>
        private IComputerInfo[] ConvertCsvFile(string[][] csvData)
        {
            logger.DebugFormat("Enter : {0} :: ConvertCsvFile", pageName);

            IComputerInfo[] convertComputers = null;

            // One ComputerInfo per data row, in the order of the non-blank CSV lines after the
            // header.
            convertComputers = new IComputerInfo[csvData.Length];
            for (int i = 0; i < csvData.Length; i++)
            {
                convertComputers[i] = new ComputerInfo();
                // Name and group are copied as read; the MAC, IP and UUID fields already arrive
                // lowercased, because CheckCsvFormat changed them in the shared row arrays.
                convertComputers[i].MachineInfo.ComputerName = csvData[i][CSVParser.COLINDEX_COMNAME];
                convertComputers[i].MachineInfo.GroupName = csvData[i][CSVParser.COLINDEX_GRPNAME];

                String strMacAddrCSV;
                // "--" is the placeholder for an absent value, and the property is then left
                // unset.
                if (!csvData[i][CSVParser.COLINDEX_MACADDR].Equals("--"))
                {
                    strMacAddrCSV = csvData[i][CSVParser.COLINDEX_MACADDR];
                    convertComputers[i].MachineInfo.MACAddress = DataAccessHelper.ReadMutilMAC(strMacAddrCSV);
                }

                String strIPAddrCSV;
                if (!csvData[i][CSVParser.COLINDEX_IPADDR].Equals("--"))
                {
                    strIPAddrCSV = csvData[i][CSVParser.COLINDEX_IPADDR];
                    convertComputers[i].MachineInfo.IP = DataAccessHelper.ReadMutilIP(strIPAddrCSV);
                }
                // Must come after the MAC assignment, because it copies PrimaryMACAddress as
                // derived from the addresses just set.
                convertComputers[i].MachineInfo.AUTimeSettingInfo.MacAddress = convertComputers[i].MachineInfo.PrimaryMACAddress;
                KernelInfo kernelInfo = null;

                // Any exception in the kernel and UUID steps is replaced by
                // InternalOperationException(7830); the caught exception is not kept.
                try
                {
                    if (!csvData[i][CSVParser.COLINDEX_KERNELID].Equals("--"))
                    {
                        kernelInfo = new KernelInfo(string.Empty, csvData[i][CSVParser.COLINDEX_KERNELID]);

                        if (!csvData[i][CSVParser.COLINDEX_KERNELDISPNAME].Equals("--"))
                        {
                            kernelInfo.SetDispName = csvData[i][CSVParser.COLINDEX_KERNELDISPNAME];
                        }
                        else
                        {
                            kernelInfo.SetDispName = string.Empty;
                        }
                    }
                    else
                    {
                        // An absent kernel still gets a KernelInfo with empty strings, so this
                        // loop never leaves MachineInfo.KernelInfo null.
                        kernelInfo = new KernelInfo(string.Empty, string.Empty);
                        kernelInfo.SetDispName = string.Empty;
                    }

                    convertComputers[i].MachineInfo.KernelInfo = kernelInfo;

                    // UUID is reset to empty first. AUTimeSettingInfo.UUID is set only when a real
                    // UUID is present.
                    convertComputers[i].MachineInfo.UUID = string.Empty;
                    if (!csvData[i][CSVParser.COLINDEX_UUID].Equals("--"))
                    {
                        convertComputers[i].MachineInfo.UUID = csvData[i][CSVParser.COLINDEX_UUID];
                        convertComputers[i].MachineInfo.AUTimeSettingInfo.UUID = convertComputers[i].MachineInfo.UUID;
                    }
                }
                catch
                {
                    throw new InternalOperationException(7830);
                }
            }

            logger.DebugFormat("Exit : {0} :: ConvertCsvFile", pageName);

            return convertComputers;
        }

        private string[][] ParseStringLine(string str)
        {
            // Splits the text into a header line and data rows. The header must have 7 or 8
            // comma-separated columns, and every non-blank data line must give CSVParser the same
            // number of fields. Each row is normalized to the positional column layout used by
            // CheckCsvFormat and ConvertCsvFile.
            logger.DebugFormat("Enter : {0} :: ParseStringLine", pageName);

            if (string.IsNullOrEmpty(str))
            {
                logger.Error("Parameter is null.");
                throw new InternalOperationException(7890);
            }

            int itemCounter = 0;
            StringReader sReader = new StringReader(str);
            CSVParser csvParser = new CSVParser();

            // The header is consumed here and is never part of the returned rows.
            string headerLine = sReader.ReadLine();

            if (string.IsNullOrEmpty(headerLine))
            {
                logger.Error("Parameter is null.");
                throw new InternalOperationException(7890);
            }

            // The header is split on plain commas, with no quote handling, while data lines go
            // through CSVParser.
            string[] headerArray = headerLine.Split(',');
            if (headerArray != null && headerArray.Length > 0)
            {
                itemCounter = headerArray.Length;
            }
            else
            {
                throw new InternalOperationException(7834);
            }

            //日本語ファイルの場合も、項目数が違えば同じエラー発行
            if (itemCounter != 7 && itemCounter != 8)
            {
                throw new InternalOperationException(7834);
            }

            string[] stringSeparators = new string[] { "\r\n", "\r", "\n" };
            // Counts every line, including the header and blank lines, so strLineCsvData has a
            // slot for each data line. Example: "h\r\na\r\n\r\nb" gives 4; a and b land at indexes
            // 0 and 1, and the rest stay null.
            int iLineCount = str.Split(stringSeparators, StringSplitOptions.None).Length;
            List<string[]> data = new List<string[]>();
            string[] strLineCsvData = new string[iLineCount];
            string strLine = string.Empty;

            int i = 0;
            while ((strLine = sReader.ReadLine()) != null)
            {
                // Blank lines are skipped without advancing i, which keeps strLineCsvData[i]
                // aligned with data[i] for the error report.
                if ("".Equals(strLine))
                {
                    continue;
                }

                csvParser.SetLine(strLineCsvData[i] = strLine);

                // A field-count mismatch on any line aborts the whole file at once, before any
                // validation.
                if (itemCounter != csvParser.GetSize())
                {
                    throw new InternalOperationException(7834);
                }

                //日本語ファイルの場合も、IPAddressの後に項目数が7つしかないのなら
                //KernelDispName以降の文字列（数値以外）が入らないようにする。
                string[] sData = new string[itemCounter];
                // The header decides the layout: if it contains the Text_IPAddress resource text
                // in either the en or the ja culture, every column is copied by position.
                string kernelName = Resources.Messages.ResourceManager.GetString("Text_IPAddress", System.Globalization.CultureInfo.GetCultureInfo("en"));
                string kernelJName = Resources.Messages.ResourceManager.GetString("Text_IPAddress", System.Globalization.CultureInfo.GetCultureInfo("ja"));

                if (headerLine.Contains(kernelName) || headerLine.Contains(kernelJName))
                {
                    for (int j = 0; j < itemCounter; j++)
                    {
                        sData[j] = csvParser.GetField(j);

                    }
                }
                else
                {
                    // Otherwise only the columns before COLINDEX_IPADDR are copied, and the IP and
                    // kernel fields become "--". UUID is "--" for 7 columns and is taken from the
                    // last column for 8.
                    for (int j = 0; j < CSVParser.COLINDEX_IPADDR; j++)
                    {
                        sData[j] = csvParser.GetField(j);
                    }
                    sData[CSVParser.COLINDEX_IPADDR] = "--";
                    sData[CSVParser.COLINDEX_KERNELDISPNAME] = "--";
                    sData[CSVParser.COLINDEX_KERNELID] = "--";
                    if (itemCounter == 7)
                    {
                        sData[CSVParser.COLINDEX_UUID] = "--";
                    }
                    else
                    {
                        sData[CSVParser.COLINDEX_UUID] = csvParser.GetField(itemCounter - 1);
                    }
                }
                data.Add(sData);

                i++;
            }

            // The raw lines are passed along so that each error entry can echo the line it came
            // from; this throws if any row fails.
            CheckCsvFormat(data.ToArray(), strLineCsvData);

            logger.DebugFormat("Exit : {0} :: ParseStringLine", pageName);

            // A second ToArray builds a new outer array, but the inner row arrays are the ones
            // CheckCsvFormat lowercased.
            return data.ToArray();
        }

        /// <summary>
        /// CSVファイルの形式を確認します。
        /// </summary>
        /// <param name="csvData">2次元配列形式に分割されたCSVファイルの内容</param>
        private void CheckCsvFormat(string[][] csvData, string[] strLineCsvData)
        {
            // Checks every field of every row and collects every problem instead of stopping at
            // the first. Each problem appends the raw line and a localized message, so one row can
            // add several entries. The MAC, IP and UUID fields are lowercased in place. If
            // anything was collected, the text goes to session and an exception is thrown.
            logger.DebugFormat("Enter : {0} :: CheckCsvFormat", pageName);

            StringBuilder errDetail = new StringBuilder();
            string strErr = string.Empty;

            for (int i = 0; i < csvData.Length; i++)
            {
                // Per-row flags recording that MAC or UUID was given as "--"; the pair is checked
                // after the column loop.
                bool bIsMACNull = false;
                bool bIsUUIDNull = false;

                for (int j = 0; j < csvData[i].Length; j++)
                {
                    // Computer name rules, in order: not empty, at most 63 characters, not all
                    // digits, none of the listed characters. Only the first failing rule is
                    // reported, because continue moves on to the next column.
                    if (j == CSVParser.COLINDEX_COMNAME)
                    {
                        int length = csvData[i][j].Length;
                        if (length == 0)
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Error_NoComputerName");
                            // The resource text contains "&quot;" entities, and they are turned
                            // back into real quotes for the plain-text CSV report. Each entry is
                            // the raw input line followed by its message.
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                            continue;
                        }
                        else if (length > 63)
                        {
                            // Example: a 64-character name is rejected here, while 63 characters
                            // pass this step.
                            strErr = (string)GetLocalResourceObject("Msg_Warning_InvalidComuterLength");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                            continue;
                        }
                        else if (this.IsNumericalValue(csvData[i][j]))
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Error_InvalidComputerName2");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                            continue;
                        }
                        else if (csvData[i][j].IndexOfAny(new char[] { '!', '"', '#', '$', '&', '\'', '%', '=', '~', '|', '^', '\\', '@', '[', ']', '`', '{', '}', ';', ':', '+', '*', ',', '<', '>', '/', '?', ' ', '.' }) != -1)
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Error_InvalidComputerName");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                            continue;
                        }
                    }
                    else if (j == CSVParser.COLINDEX_GRPNAME)
                    {
                        // Group name rules: not empty, at most 64 characters, and no '#' or ';'.
                        int length = csvData[i][j].Length;
                        if (length == 0)
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Error_NoGroupName");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                            continue;
                        }
                        else if (length > 64)
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Warning_InvalidGroupLength");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                            continue;
                        }
                        else if (csvData[i][j].Contains("#") || csvData[i][j].Contains(";"))
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Error_InvalidGroupName");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                            continue;
                        }
                    }
                    else if (j == CSVParser.COLINDEX_MACADDR)
                    {
                        // Lowercased before any check, so uppercase hex is accepted and stored in
                        // lowercase; "--" marks the address as absent.
                        csvData[i][j] = csvData[i][j].ToLower();
                        if (csvData[i][j].Equals("--"))
                        {
                            bIsMACNull = true;
                            continue;
                        }

                        if (csvData[i][j] == null)
                        {
                            logger.Error("Parameter is null.");
                            throw new InternalOperationException(7890);
                        }

                        string[] macAddressArray = CommonUtility.StringSplit(csvData[i][j], '|');
                        int macAddressCount = macAddressArray.Length;
                        // Each MAC is 17 characters, joined by one '|' per gap. Example:
                        // "aa-bb-cc-dd-ee-ff|11-22-33-44-55-66" gives a count of 2 and needs
                        // 17*2+1 = 35 characters.
                        if (csvData[i][j].Length != 17 * macAddressCount + macAddressCount - 1)
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Warning_InvalidMAC");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                            continue;
                        }

                        // The break limits each field to a single message, even when several
                        // addresses are bad.
                        foreach (string strMacAddress in macAddressArray)
                        {
                            if (!CheckMacAddressFormat(strMacAddress))
                            {
                                strErr = (string)GetLocalResourceObject("Msg_Warning_InvalidMAC");
                                errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                                break;
                            }
                        }
                    }
                    else if (j == CSVParser.COLINDEX_IPADDR)
                    {
                        csvData[i][j] = csvData[i][j].ToLower();
                        if (csvData[i][j].Equals("--"))
                        {
                            continue;
                        }

                        if (csvData[i][j] == null)
                        {
                            logger.Error("Parameter is null.");
                            throw new InternalOperationException(7890);
                        }
                        // Uses the same DataAccessHelper.ReadMutilIP that ConvertCsvFile later
                        // uses to split the list.
                        string[] ipAddressArray = DataAccessHelper.ReadMutilIP(csvData[i][j]);
                        int ipAddressCount = ipAddressArray.Length;
                        if (csvData[i][j].Length < 7 * ipAddressCount + ipAddressCount - 1 && csvData[i][j].Length > 15 * ipAddressCount + ipAddressCount - 1)
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Error_InvalidIPaddr");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                            continue;
                        }

                        // Every address in the list must match CheckIPAddressFormat; the first one
                        // that does not adds a message and ends the loop.
                        foreach (string strMacAddress in ipAddressArray)
                        {
                            if (!CheckIPAddressFormat(strMacAddress))
                            {
                                strErr = (string)GetLocalResourceObject("Msg_Error_InvalidIPaddr");
                                errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                                break;
                            }
                        }
                    }
                    else if (j == CSVParser.COLINDEX_KERNELDISPNAME)
                    {
                        // Only an empty value is an error here; "--", which is also filled in for
                        // files without the IP header, passes.
                        if (string.IsNullOrEmpty(csvData[i][j]))
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Error_InvalidKernelDispName");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                        }
                    }
                    else if (j == CSVParser.COLINDEX_KERNELID)
                    {
                        if (string.IsNullOrEmpty(csvData[i][j]))
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Error_InvalidKernelID");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                        }
                    }
                    else if (j == CSVParser.COLINDEX_UUID)
                    {
                        // A present UUID must be exactly 36 characters in lowercase 8-4-4-4-12
                        // form; "--" only sets the flag.
                        csvData[i][j] = csvData[i][j].ToLower();
                        if (csvData[i][j].Equals("--"))
                        {
                            //どちらか一つが入っていれば良いから一旦
                            //UUIDが入ってないことだけを格納しておいて
                            //あとで確認する
                            bIsUUIDNull = true;
                            continue;
                        }
                        if (csvData[i][j].Length != 36 || !CheckUUIDFormat(csvData[i][j]))
                        {
                            strErr = (string)GetLocalResourceObject("Msg_Warning_InvalidUUID");
                            errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                            continue;
                        }
                    }
                }

                //上記ループ内で、UUIDだけ形式が間違っていたら何もしない
                //すでに上記ループでエラーを発行処理が終わっている
                if (bIsUUIDNull)
                {
                    //MACもUUIDも無ければ、エラー
                    if (bIsMACNull)
                    {
                        // A row is rejected only when both MAC and UUID are "--". A malformed MAC
                        // does not set the flag, so it has already been reported above.
                        strErr = (string)GetLocalResourceObject("Msg_Error_NoUUIDMac");
                        errDetail.AppendFormat("{0}\r\n{1}\r\n", strLineCsvData[i], strErr.Replace("&quot;", "\""));
                        continue;
                    }
                }
            }

            if (errDetail.Length > 0)
            {
                //SSC共通のエラー処理に向けた実装に切り替え
                Session[errorDetailSessionID] = errDetail.ToString();
                Session["ExportErrorDetailDelegate"] = new ExportErrorDetailDelegate(() => { DPMUtility.ExportCSVFile("ErrorDetail.csv", HttpContext.Current.Session[errorDetailSessionID] as string); });
                Session["ErrorPage_ShowExportLink"] = "true";
                // The message is empty because the details travel through session; Page_Error then
                // turns this exception into the JSON error reply.
                InternalOperationException opEx = new InternalOperationException(string.Empty);
                throw opEx;
            }

            logger.DebugFormat("Exit : {0} :: CheckCsvFormat", pageName);
            return;
        }

        /// <summary>
        /// MACアドレスの形式を確認します。
        /// </summary>
        /// <param name="strMacAddress">MACアドレス</param>
        /// <returns></returns>
        private bool CheckMacAddressFormat(string strMacAddress)
        {
            // Characters at indexes 2, 5, 8 and so on must be '-', and all others must be 0-9 or
            // a-f. Example: "aa-bb-cc-dd-ee-ff" passes, while "aa:bb:…" fails at index 2. Length
            // is not checked here; the caller checks it, and uppercase hex would fail, which is
            // why the caller lowercases first.
            for (int i = 0; i < strMacAddress.Length; i++)
            {
                char ch = strMacAddress[i];

                if (i % 3 == 2)
                {
                    if (ch != '-')
                    {
                        logger.DebugFormat("Exit : {0} :: CheckMacAddressFormat", pageName);
                        return false;
                    }
                }
                else
                {
                    if ('0' <= ch && ch <= '9')
                    {
                        continue;
                    }

                    if ('a' <= ch && ch <= 'f')
                    {
                        continue;
                    }

                    logger.DebugFormat("Exit : {0} :: CheckMacAddressFormat", pageName);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// IPアドレスの形式を確認します。
        /// </summary>
        /// <param name="strMacAddress">IPアドレス</param>
        /// <returns></returns>
        private bool CheckIPAddressFormat(string strMacAddress)
        {
            Regex reg = new Regex(@"^((25[0-5]|2[0-4][0-9]|[1]{1}[0-9]{2}|[1-9]{1}[0-9]{1}|[0-9])\.){3,3}(25[0-5]|2[0-4][0-9]|[1]{1}[0-9]{2}|[1-9]{1}[0-9]{1}|[0-9])$");
            return reg.IsMatch(strMacAddress);
        }

        /// <summary>
        /// UUIDの形式を確認します。
        /// </summary>
        /// <param name="strUUID">UUID</param>
        /// <returns></returns>
        private bool CheckUUIDFormat(string strUUID)
        {
            // Indexes 8, 13, 18 and 23 must be '-', and every other character must be 0-9 or a-f.
            // The caller has already required 36 characters and lowercased the value.
            for (int i = 0; i < strUUID.Length; i++)
            {
                char ch = strUUID[i];

                if (i == 8 || i == 13 || i == 18 || i == 23)
                {
                    if (ch != '-')
                    {
                        logger.DebugFormat("Exit : {0} :: CheckUUIDFormat", pageName);
                        return false;
                    }
                }
                else
                {
                    if ('0' <= ch && ch <= '9')
                    {
                        continue;
                    }

                    if ('a' <= ch && ch <= 'f')
                    {
                        continue;
                    }

                    logger.DebugFormat("Exit : {0} :: CheckUUIDFormat", pageName);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 数字のみの文字列かをチェックする。
        /// </summary>
        /// <param name="str">チェック文字列。</param>
        /// <returns>数字のみならtrue、そうでなければfalseを返す。</returns>
        private bool IsNumericalValue(string str)
        {
            // An empty string returns true, but the caller rejects empty names before it gets
            // here.
            for (int i = 0, iMaxLength = str.Length; i < iMaxLength; i++)
            {
                if ((str[i] < '0') || (str[i] > '9'))
                {
                    logger.DebugFormat("Exit : {0} :: IsNumericalValue", pageName);
                    return false;
                }
            }

            return true;
        }
        #endregion
        #endregion

        protected void Page_Error(object sender, EventArgs e)
        {
            // Only errors from "checkimportcondition" are handled here; every other action falls
            // through to the base page's handler.
            logger.DebugFormat("Enter : {0} :: Page_Error", pageName);

            if ("checkimportcondition".Equals(Request["action"]))
            {
                //InternalError Windowを呼び出す
                Exception exp = Server.GetLastError();
                if (exp == null)
                {
                    logger.DebugFormat("Exit : {0} :: Page_Error because exception is null", pageName);
                    return;
                }
                // The error is cleared and nothing is reported.
                if (exp is ThreadAbortException)
                {
                    Server.ClearError();
                    return;
                }
                if (exp is UnauthorizedAccessException)
                {
                    //ログアウト
                    LogOnManager.DPMLogout();
                    Server.ClearError();
                    logger.DebugFormat("Exit : {0} :: Page_Error because UnauthorizedAccessException", pageName);
                    return;
                }

                // Converts the exception for the client, queues it on the shared handler, clears
                // it from Server and hands off to ExitSSCExceptionByJson.
                SSCExceptionHandler.Instance.Push(DPMUtility.ConvertToClientException(exp));
                Server.ClearError();
                ExitSSCExceptionByJson(false, false);
            }
            else
            {
                base.Page_Error(sender, e);
            }
            logger.DebugFormat("Exit : {0} :: Page_Error", pageName);
        }

        private class RequestImportData : AsynchronousRequestData
        {
            /// <summary>
            /// Expects the object array built in the ExecuteImport case; GetDataCore performs the
            /// registration and then returns "OK". Every instance built from the same key addresses
            /// the same stored request.
            /// </summary>
            public RequestImportData(string sessionKey) : base(sessionKey) { }
            
            public override object GetDataCore(object parameter)
            {
                object[] param = parameter as object[];

                // Index 0 is the session ID and index 1 is the computer array, as packed by
                // Page_Load.
                string sessionId = param[0].ToString();
                IComputerInfo[] computers = param[1] as IComputerInfo[];

                // Throws when any batch fails, so "OK" is returned only after every batch has been
                // added.
                ExecuteImport(sessionId, computers);

                return "OK";
            }
            public override void ResponseDataCore(object data) { }

            private void ExecuteImport(string sessionID, IComputerInfo[] computers)
            {
                // Copied to a List so that GetRange can slice it into batches.
                List<IComputerInfo> compList = new List<IComputerInfo>(computers);

                StringBuilder errDetail = new StringBuilder();
                Boolean bError = false;

                //登録は50件単位でやるように変更
                int iErrCount = 50;
                // Rounded-up batch count. Example: 120 computers, 120 % 50 = 20, so 2 + 1 = 3
                // batches covering 0–49, 50–99 and 100–119; 100 computers give 2 batches, and 0
                // gives none.
                int iAllErrCount = (compList.Count % iErrCount == 0) ? (compList.Count / iErrCount) : (compList.Count / iErrCount) + 1;
                for (int idx = 0; idx < iAllErrCount; idx++)
                {
                    try
                    {
                        // The last batch takes whatever is left (120 - 100 = 20 in the example
                        // above), and the others take 50 each.
                        DpmAPIManager.GetAPI(sessionID).Resource.AddComputer(
                            compList.GetRange(idx * iErrCount, (idx == iAllErrCount - 1) ? compList.Count - (idx * iErrCount) : iErrCount), false, false, AssignmentMode.SearchBoth, AddMachineType.ServerInfo);
                    }
                    catch (OperationException ex)
                    {
                        // An OperationException from one batch is recorded and the loop goes on,
                        // so later batches are still tried; ConvertErrMsgStyle rethrows an exact
                        // InternalOperationException, which stops the loop.
                        errDetail.Append(ConvertErrMsgStyle(ex));
                        bError = true;
                    }
                }

                if (bError)
                {
                    // Uses the same three keys as CheckCsvFormat, so an import failure is exported
                    // through the same error path as a validation failure.
                    SaveDataToSession(errorDetailSessionID, errDetail.ToString());
                    SaveDataToSession("ExportErrorDetailDelegate", new ExportErrorDetailDelegate(
                        () => { DPMUtility.ExportCSVFile("ErrorDetail.csv", HttpContext.Current.Session[errorDetailSessionID] as string); }));
                    SaveDataToSession("ErrorPage_ShowExportLink", "true");
                    // Thrown only after every batch has been tried, and the message is empty
                    // because the details are in session.
                    throw new OperationException(0, string.Empty);
                }
            }

            private string ConvertErrMsgStyle(OperationException opex)
            {
                // Splits the message on ';' and, for each non-empty token, writes the text before
                // the last ':' and the text after it on separate lines. Example:
                // "pc01:exists;pc02:bad" becomes the lines pc01, exists, pc02, bad.
                if (opex == null)
                {
                    throw new OperationException(0, Resources.Messages.Msg_Error_Internal);
                }
                // An exact-type comparison: subclasses of InternalOperationException do not match
                // it and are formatted instead.
                if (opex.GetType() == typeof(InternalOperationException))
                {
                    throw opex;
                }

                String[] tokens = CommonUtility.StringSplit(opex.Message, ';');
                StringBuilder buffer = new StringBuilder();
                foreach (String token in tokens)
                {
                    if (!String.IsNullOrEmpty(token))
                    {
                        // LastIndexOf keeps any earlier colons in the first part, so "a:b:msg"
                        // becomes "a:b" and "msg".
                        int pos = token.LastIndexOf(':');
                        if (pos != -1)
                        {
                            buffer.AppendLine(token.Substring(0, pos));
                            buffer.AppendLine(token.Substring(pos + 1));
                        }
                        else
                        {
                            buffer.AppendLine(token);
                        }
                    }
                }
                return buffer.ToString();
            }
        }
    }
}
