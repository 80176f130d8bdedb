/*
 * Answers the summary view's requests by switching on the "action" request parameter. "show" adds
 * the navigation path and configuration menu and then the summary table, while "refresh" sends
 * only the table; both write one Hashtable as JSON. The table rows are ResourceSummaryInfo
 * objects: computer, scenario and image totals, plus indented sub-rows for computer states and
 * image kinds. SummaryTableModel turns each row into an icon-link cell and a number cell. The CSV
 * export of all computers takes three requests: prepare, poll for readiness, then download. All
 * three create RequestExportData with the same key string, and Page_Error handles failures of the
 * download request itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Caltetix.Dpm;
using Caltetix.Dpm.Business;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using log4net;
using Resources;


namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_ManagerSummaryAction : SSCPage
    {
        // log4net logger
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Class name; in this file it is used only to tag log lines, including those written from
        /// the nested classes.
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_ManagerSummaryAction).Name;

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            DPMUtility.DumpHttpReuest(Request, logger);

            // Only "show" and "refresh" write JSON here; the three export actions hand the
            // response to RequestExportData. An unknown or missing action only logs a warning and
            // writes nothing.
            switch(Request["action"])
            {
                case "show":
                {
                    PageInit();
                }
                break;
                case "PrepareExportData":
                {
                    // The session ID passed here is what GetDataCore treats as its parameter when
                    // it fetches the computer list. The key string must stay identical in all
                    // three export cases.
                    new RequestExportData("ManagerSummaryAction_ExportData").PerpareData(this.Session.SessionID);
                }
                break;
                case "QueryIsExportReady":
                {
                    new RequestExportData("ManagerSummaryAction_ExportData").QueryIsReady();
                }
                break;
                case "ComputerInfoExport" :
                {
                    new RequestExportData("ManagerSummaryAction_ExportData").ResponseData();
                }
                break;
                case "refresh":
                {
                    // A fresh, empty Hashtable means the refresh response carries only
                    // "summarytable", without the navigation path or the menu.
                    ResponseTables(new Hashtable());
                }
                break;
                default :
                {
                    // A missing parameter is logged as the text "null" rather than as an empty
                    // value.
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", (Request["action"] == null ? "null" : Request["action"]));
                    break;
                }
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Response Table
        /// </summary>
        /// <param name="serializerData">Hashtable data</param>
        private void ResponseTables(Hashtable serializerData)
        {
            logger.DebugFormat("Enter : {0} :: ResponseTables", pageName);

            SummaryCount summaryCount = null;      
            IDpmManagerInfo selectedServer = DpmAPIManager.GetAPI(this.Session.SessionID).ActiveDpmServer;
            
            // When GetTrialPeriod returns -2, no summary is fetched and the table is built from
            // null. InitSummaryTable repeats the same test, so the null list is never
            // dereferenced.
            if (DPMUtility.GetTrialPeriod() != -2)
            {
                summaryCount = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetResourceSummary();
                List<ResourceSummaryInfo> summaryInfo = CreateSummaryList(summaryCount);
                SSCTableView summaryTable = InitSummaryTable(summaryInfo);
                // Hashtable.Add throws on a duplicate key, so callers must pass a table that does
                // not already hold "summarytable".
                serializerData.Add("summarytable", summaryTable);
            }
            else
            {
                SSCTableView summaryTable = InitSummaryTable(null);
                serializerData.Add("summarytable", summaryTable);
            }

            // The whole Hashtable, including anything PageInit added, is serialized in one write.
            // Entries added after this call would never reach the client.
            this.Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat("Exit : {0} :: ResponseTables", pageName);
        }

        /// <summary>
        /// initialize the Summary Page
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);

            Hashtable dataSerializer = new Hashtable();

            // Set Navigator Bar
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
            
            // set configuration menu
            // ''Resource", "Computer", "Configuration"
            SSCMenu configMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ManagerSummary", "Configuration", this.CurrentLicenseValue, Messages.ResourceManager);
            // Both the navigation path and the menu must be added before ResponseTables, because
            // ResponseTables performs the only write of the shared Hashtable.
            dataSerializer.Add("ConfigurationMenu", configMenu);

            // Response Tables
            ResponseTables(dataSerializer);
           
            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }

        /// <summary>
        /// Create summary list
        /// </summary>
        /// <param name="summaryCount">SummaryCount</param>
        /// <returns>List<ResourceSummaryInfo></returns>
        private List<ResourceSummaryInfo> CreateSummaryList(SummaryCount summaryCount)
        {
            logger.DebugFormat("Enter : {0} :: CreateSummaryList", pageName);
            
            // The rows are added in the order the table receives them: computers, then three
            // computer states, then scenarios, then all images, then four image kinds. Rows built
            // with "secondlevel" carry that CSS class and are the sub-rows.
            List<ResourceSummaryInfo> summaryInfo = new List<ResourceSummaryInfo>();
           
            // Create compute
            ResourceSummaryInfo computer = new ResourceSummaryInfo(Messages.TreeNode_Resource_ComputerGroupRoot, summaryCount.ComputerCount, Images.Img_Tree_CMPGroup, DPMUtility.GetActionSelectedUrl(DPMUtility.CreateTreeNodeId(Request["id"], "00000001", TreeNodeType.ComputerGroupList)));
            // The computer, scenario and image rows link to tree nodes made from this request's id
            // plus the segments "00000001", "00000002" and "00000003".
            summaryInfo.Add(computer);

            // Create executing compute
            ResourceSummaryInfo execComputer = new ResourceSummaryInfo(Messages.Text_ComputerStatus_Execute, summaryCount.ExecutingComputerCount, Images.Img_Computer_Execution, GetScenarioExecuteListUrl(ComputerStatus.Applying), "secondlevel");
            // The three state rows open the same monitor view with different status filters.
            // Interrupt and Error both map to "2" in GetScenarioExecuteListUrl, so those two rows
            // open identically filtered lists.
            summaryInfo.Add(execComputer);

            // Create Error scenario
            ResourceSummaryInfo errorComputer = new ResourceSummaryInfo(Messages.Text_ComputerStatus_SnrError, summaryCount.ErrorComputerCount, Images.Img_Computer_SnrError, GetScenarioExecuteListUrl(ComputerStatus.Error), "secondlevel");
            summaryInfo.Add(errorComputer);

            // Create interrupted scenario
            ResourceSummaryInfo interruptComputer = new ResourceSummaryInfo(Messages.Text_ComputerStatus_Stop, summaryCount.InterruptComputerCount, Images.Img_Computer_Interrupt, GetScenarioExecuteListUrl(ComputerStatus.Interrupt), "secondlevel");
            summaryInfo.Add(interruptComputer);

            // Create Scenario
            ResourceSummaryInfo scenario = new ResourceSummaryInfo(Messages.TreeNode_Resource_ScenarioGroupRoot, summaryCount.ScenarioCount, Images.Img_ScenarioGroup_Root, DPMUtility.GetActionSelectedUrl(DPMUtility.CreateTreeNodeId(Request["id"], "00000002", TreeNodeType.ScenarioGroupList)));
            summaryInfo.Add(scenario);

            // Create image number
            ResourceSummaryInfo image = new ResourceSummaryInfo(Messages.TreeNode_Resource_Image, summaryCount.ImageCount, Images.Img_Package, GetPackageListUrl(ImageKind.All));
            // The total image row and the four kind rows differ only in the ImageKind passed to
            // GetPackageListUrl, which becomes the list's type filter.
            summaryInfo.Add(image);

            // Create HW Image number
            ResourceSummaryInfo hwImage =
                new ResourceSummaryInfo((string) GetLocalResourceObject("Text_ImageType_HWs"),summaryCount.HWImageCount,Images.Img_Package,GetPackageListUrl(ImageKind.HWs),"secondlevel");
            // The image-kind labels come from this page's local resources, whereas the earlier
            // rows use the shared Messages strings.
            summaryInfo.Add(hwImage);

            // Create OSImage number
            ResourceSummaryInfo osImage = 
                new ResourceSummaryInfo((string)GetLocalResourceObject("Text_ImageType_OSs"),summaryCount.OSImageCount,Images.Img_Package,GetPackageListUrl(ImageKind.OSs),"secondlevel");
            summaryInfo.Add(osImage);

            // Create Package number
            ResourceSummaryInfo packageImage =
                new ResourceSummaryInfo((string)GetLocalResourceObject("Text_ImageType_Packages"),summaryCount.PackageImageCount,Images.Img_Package,GetPackageListUrl(ImageKind.Packages),"secondlevel");
            summaryInfo.Add(packageImage);

            // Create BackupImage number
            ResourceSummaryInfo backupImage =
                new ResourceSummaryInfo((string)GetLocalResourceObject("Text_ImageType_Backups"),summaryCount.BackupImageCount, Images.Img_Package, GetPackageListUrl(ImageKind.Backups),"secondlevel");
            summaryInfo.Add(backupImage);

            logger.DebugFormat("Exit : {0} :: CreateSummaryList", pageName);
            return summaryInfo;
        }

        /// <summary>
        /// GetScenarioExecuteListUrl for computer tree node
        /// </summary>
        /// <param name="computerStatus">ComputerStatus</param>
        /// <returns>string</returns>
        string GetScenarioExecuteListUrl(ComputerStatus computerStatus)
        {
            // Maps a computer state to the status filter value: Applying gives "1", Interrupt and
            // Error give "2", and every other state gives "0".
            string statusOption = string.Empty;

            switch (computerStatus)
            {
                case ComputerStatus.Applying:
                    statusOption = "1";
                    break;
                case ComputerStatus.Interrupt:
                case ComputerStatus.Error:
                    statusOption = "2";
                    break;
                default:
                    statusOption = "0";
                    break;
            }

            // The doubled braces are string.Format escapes for literal braces. With "1" the result
            // is {parameters:{status:"1"},actionParameters:{status:"1"}}.
            string optionsFormat = "{{parameters:{{status:\"{0}\"}},actionParameters:{{status:\"{0}\"}}}}";

            // The script from GetOpenDetailViewUrl is handed to DPMUtility so that the link
            // changes to the "Monitor" perspective first and then opens node "40000001" with the
            // status filter.
            string url = DPMUtility.GetChangePerspectiveAndOpenDetailViewUrl("Monitor",
                "40000001",
                GetOpenDetailViewUrl("40000001", string.Format(optionsFormat, statusOption), "true"),
                "true",
                "null");

            return url;
        }

        /// <summary>
        /// GetPackageListUrl for Image
        /// </summary>
        /// <param name="imageKind">ImageKind</param>
        /// <returns>string</returns>
        string GetPackageListUrl(ImageKind imageKind)
        {
            // Same escaped-brace pattern as the status filter. Here the value is the numeric
            // ImageKind, so the text depends on how that enum is numbered.
            string optionsFormat = "{{parameters:{{imageTypeSelect:\"{0}\"}},actionParameters:{{imageTypeSelect:\"{0}\"}}}}";

            string url = DPMUtility.GetOpenDetailViewUrl(DPMUtility.CreateTreeNodeId(Request["id"], "00000003", TreeNodeType.Image),
                string.Format(optionsFormat, ((int)imageKind).ToString()), "true");

            return url;
        }

        /// <summary>
        /// GetOpenDetailViewUrl
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="options">Options</param>
        /// <param name="isSelect">isSelect</param>
        /// <returns>string</returns>
        string GetOpenDetailViewUrl(string id, string options, string isSelect)
        {
            // Produces script text rather than an address. The id "40000001", options {x} and
            // isSelect "true" give function(){Utility.openDetailView("40000001",{x},true);}. Only
            // the id is quoted, so options and isSelect must already be valid script literals.
            string urlFormat = "function(){{Utility.openDetailView(\"{0}\",{1},{2});}}";
            return string.Format(urlFormat, id, options, isSelect);
        }

        /// <summary>
        /// Initialize the Monitor Data List Table
        /// </summary>
        private SSCTableView InitSummaryTable(List<ResourceSummaryInfo> summaryInfo)
        {
            logger.DebugFormat("Enter : {0} :: InitSummaryTable", pageName);

            SSCTableView tableView = new SSCTableView();
            // Two columns, matching the two cases that SummaryTableModel.ConvertToCell handles.
            SummaryTableModel model = new SummaryTableModel(2);
            model.head = DPMUtility.CreateTableHeadRow(new string[] { (string)GetLocalResourceObjectWithoutTransliteration("Text_ResourceType"), Messages.Text_ResourceNum });
            // This must use the same test as ResponseTables, which passes null exactly when the
            // test fails. In that case the table has a header and no rows.
            if (DPMUtility.GetTrialPeriod() != -2)
            {
                model.SetObjects(summaryInfo.ToArray());
            }

            tableView = CommonUtility.CreateSSCTableView(model);

            logger.DebugFormat("Exit : {0} :: InitSummaryTable", pageName);
            return tableView;
        }
        #endregion

        #region Page_Error
        protected void Page_Error(object sender, EventArgs e)
        {
            logger.DebugFormat("Enter : {0} :: Page_Error", pageName);

            // Only the CSV download request gets its own handling here; every other action falls
            // back to the base page's error handling.
            if ("ComputerInfoExport".Equals(Request["action"]))
            {
                Exception exception = this.Server.GetLastError();
                if (exception == null)
                {
                    logger.DebugFormat("Exit : {0} :: Page_Error because exception is null", pageName);
                    return;
                }

                // do not treat thread abort exception as an error exception
                if (exception is ThreadAbortException)
                {
                    // In ASP.NET, Response.End and Redirect stop the request by raising
                    // ThreadAbortException, so this exception is cleared instead of being
                    // reported.
                    Server.ClearError();
                    return;
                }

                // treat the system authorizing exception by log out (this is for generating login page)
                if (exception is UnauthorizedAccessException)
                {
                    //exception is converted inside the class just like login cookie authorize failure.
                    LogOnManager.DPMLogout();
                    // DPMLogout runs before the error is cleared, so an authorization failure
                    // during the download ends the session.
                    Server.ClearError();
                    logger.DebugFormat("Exit : {0} :: Page_Error because UnauthorizedAccessException", pageName);
                    return;
                }

                //convert the exception into the ClientAlertException which can be handled in the client side
                SSCExceptionHandler.Instance.Push(DPMUtility.ConvertToClientException(exception));
                // The converted exception is pushed to the handler before the error is cleared, so
                // ExitSSCExceptionByJson can write it to the client as JSON.
                Server.ClearError();

                //Set the ExceptionHandler json information in the respons
                this.ExitSSCExceptionByJson(false, false);
            }
            else
            {
                base.Page_Error(sender, e);
            }
            logger.DebugFormat("Exit : {0} :: Page_Error", pageName);

            return;
        }
        #endregion

        /// <summary>
        /// One summary table row. The count is kept as text, and CSS stays null unless a non-empty
        /// class is given.
        /// </summary>
        public class ResourceSummaryInfo
        {
            private string ResourceNameField;
            public string ResourceName
            {
                get { return ResourceNameField; }
                set { ResourceNameField = value; }
            }

            private string ResourceCountField;
            public string ResourceCount
            {
                get { return ResourceCountField; }
                set { ResourceCountField = value; }
            }

            private string ResourceIconField;
            public string ResourceIcon
            {
                get { return ResourceIconField; }
                set { ResourceIconField = value; }
            }

            private string ResourceUrlField;
            public string ResourceUrl
            {
                get { return ResourceUrlField; }
                set { ResourceUrlField = value; }
            }

            private string CSSField;
            public string CSS
            {
                get { return CSSField; }
                set { CSSField = value; }
            }

            public ResourceSummaryInfo(string name, int count, string icon, string url)
            {
                this.ResourceNameField = name;
                // The count is converted to text once, at construction: 12 becomes "12", which
                // CreateNumberCell later receives as is.
                this.ResourceCountField = count.ToString();
                this.ResourceIconField = icon;
                this.ResourceUrlField = url;
            }

            public ResourceSummaryInfo(string name, int count, string icon, string url, string css) :
                this(name, count, icon, url)
            {
                // An empty or null class leaves CSSField null, so the IsNullOrEmpty check in
                // ConvertToCell skips setting cell.css for top-level rows.
                if (false == string.IsNullOrEmpty(css))
                {
                    this.CSSField = css;
                }
            }
        }

        /// <summary>
        /// Data Grid Table Model
        /// </summary>
        public class SummaryTableModel : SSCTableModel
        {
            public SummaryTableModel(int columnCount)
                :
                base(columnCount)
            {
            }

            /// <summary>
            /// Column 0 gives an image-link cell built from the name, URL and icon, and column 1
            /// gives a number cell holding the count. Any other column gets a blank SSCTableCell.
            /// An object of another type gets null and a warning.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                if (obj is ResourceSummaryInfo)
                {
                    SSCTableCell cell = new SSCTableCell();
                    ResourceSummaryInfo summary = obj as ResourceSummaryInfo;
                    switch (column)
                    {
                        //First Column Create Cell
                        case 0:
                        {
                            cell = SSCTableCell.CreateImageLinkCell(summary.ResourceName, summary.ResourceUrl, summary.ResourceIcon, summary.ResourceName);
                            if (!string.IsNullOrEmpty(summary.CSS))
                            {
                                cell.css = summary.CSS;
                            }
                            break;
                        }
                        //Second Column Create Cell
                        case 1:
                        {
                            cell = SSCTableCell.CreateNumberCell(summary.ResourceCount);
                            break;
                        }
                        default:
                            break;
                    }
                    return cell;
                }
                else
                {
                    logger.WarnFormat("{0}.SummaryTableModel :: ConvertToRows, Object is Not ResourceSummaryInfo Type.", pageName);
                    return null;
                }            

            }

        }
        /// <summary>
        /// Holds the export logic for the three export actions. GetDataCore builds the CSV text and
        /// ResponseDataCore sends it; both are reached through the AsynchronousRequestData base
        /// class.
        /// </summary>
        private class RequestExportData : AsynchronousRequestData
        {
            public RequestExportData(string sessionKey)
                :
                base(sessionKey)
            {}

            public override object GetDataCore(object parameter)
            {
                // The parameter's text is used as a session ID to reach that user's API. It
                // fetches every computer's properties, and a null list yields a CSV with only the
                // version and header lines.
                IList<IComputerInfo> arrayComputerInfo = DpmAPIManager.GetAPI(parameter.ToString()).Resource.GetAllComputerProperty();
                return this.GetCSVFileString(arrayComputerInfo);
            }
            
            public override void ResponseDataCore(Object data)
            {
                string fileName = "export.csv";
                // The file name is fixed. If the data is null or not a string, an empty body is
                // sent instead.
                DPMUtility.ExportCSVFile(fileName, (data as string) ?? string.Empty);
            }
            
            /// <summary>
            /// Get computer export CSV data string
            /// </summary>
            /// <param name="arrayComputerInfo">IComputerInfo</param>
            /// <returns>string</returns>
            private String GetCSVFileString(IList<IComputerInfo>arrayComputerInfo)
            {
                // The order of steps matters: the rows are built first, with null slots for
                // skipped computers, and then AddCSVFileHead prepends the header and drops those
                // null slots.
                string[] strArrayCsvFile = ConvertComputerInfoToStringArray(arrayComputerInfo);
                return AddCSVFileHead(strArrayCsvFile);
            }

            /// <summary>
            /// Convert ComputerInfo to string array
            /// </summary>
            /// <param name="arrayComputerInfo">ComputerInfo List</param>
            /// <returns>string[]</returns>
            private string[] ConvertComputerInfoToStringArray(IList<IComputerInfo>arrayComputerInfo)
            {
                // With a null list the empty array is returned, so the caller still produces a
                // valid header-only file.
                string[] strArrayCsvData = new string[0];

                if (arrayComputerInfo != null)
                {
                    //Convert each computer information to a line of string
                    strArrayCsvData = new string[arrayComputerInfo.Count];

                    // i starts at -1 and is incremented first, so it always equals the position of
                    // current. The body reads arrayComputerInfo[i], which relies on indexing
                    // matching the foreach order.
                    int i = -1;
                    foreach (IComputerInfo current in arrayComputerInfo)
                    {
                        i++;

                        //if computer does not register the group, not export the data
                        if (string.IsNullOrEmpty(current.MachineInfo.FullGroupPath))
                        {
                            // A computer without a group path leaves a null slot rather than
                            // shrinking the array. The slot keeps i aligned, and AddCSVFileHead
                            // skips it.
                            strArrayCsvData[i] = null;
                            continue;
                        }

                        StringBuilder sbComData = new StringBuilder();
                        // Every row has eight quoted, comma-separated fields in the header's
                        // order, with no trailing comma. Every field value goes through
                        // EscapeDoubleQuotation.
                        sbComData.Append("\"");
                        // Host Name
                        sbComData.Append(EscapeDoubleQuotation(arrayComputerInfo[i].MachineInfo.HostName));
                        sbComData.Append("\"");
                        sbComData.Append(",");

                        sbComData.Append("\"");
                        // Identity Name
                        sbComData.Append(EscapeDoubleQuotation(arrayComputerInfo[i].MachineInfo.ComputerName));
                        sbComData.Append("\"");
                        sbComData.Append(",");

                        sbComData.Append("\"");
                        String groupPath = EscapeDoubleQuotation(arrayComputerInfo[i].MachineInfo.FullGroupPath);
                        // Group Path
                        sbComData.Append(groupPath);
                        sbComData.Append("\"");
                        sbComData.Append(",");

                        sbComData.Append("\"");
                        // Only the primary MAC decides whether "--" is written. When it is
                        // present, the field holds all MAC addresses joined by DataAccessHelper.
                        string mac = arrayComputerInfo[i].MachineInfo.PrimaryMACAddress.MacValue;
                        //MAC Address
                        if (string.IsNullOrEmpty(mac))
                        {
                            sbComData.Append("--");
                        }
                        else
                        {
                            sbComData.Append(EscapeDoubleQuotation(DataAccessHelper.GetMutilMacStirng(arrayComputerInfo[i].MachineInfo.MACAddress)));
                        }
                        sbComData.Append("\"");
                        sbComData.Append(",");

                        sbComData.Append("\"");
                        // Likewise, CommunicationIP only decides between "--" and the full IP list
                        // from DataAccessHelper.
                        String ip = arrayComputerInfo[i].MachineInfo.CommunicationIP;
                        if (string.IsNullOrEmpty(ip))
                        {
                            sbComData.Append("--");
                        }
                        else
                        {
                            sbComData.Append(EscapeDoubleQuotation(DataAccessHelper.GetMutilIPStirng(arrayComputerInfo[i].MachineInfo.IP)));
                        }
                        sbComData.Append("\"");
                        sbComData.Append(",");

                        sbComData.Append("\"");
                        // For a computer with host h, name n and group g but no MAC, IP, kernel or
                        // UUID, the row is "h","n","g","--","--","--","--","--".
                        String kernelId = arrayComputerInfo[i].MachineInfo.KernelInfo.KernelID;
                        // KernelId
                        if (string.IsNullOrEmpty(kernelId))
                        {
                            sbComData.Append("--");
                        }
                        else
                        {
                            sbComData.Append(EscapeDoubleQuotation(kernelId));
                        }
                        sbComData.Append("\"");
                        sbComData.Append(",");

                        sbComData.Append("\"");
                        // Kernel Name
                        if (string.IsNullOrEmpty(arrayComputerInfo[i].MachineInfo.KernelInfo.SetDispName))
                        {
                            sbComData.Append("--");
                        }
                        else
                        {
                            sbComData.Append(EscapeDoubleQuotation(arrayComputerInfo[i].MachineInfo.KernelInfo.SetDispName));
                        }
                        sbComData.Append("\"");
                        sbComData.Append(",");
                        
                        sbComData.Append("\"");
                        string uuid = arrayComputerInfo[i].MachineInfo.UUID;
                        // UUID
                        if (string.IsNullOrEmpty(uuid))
                        {
                            sbComData.Append("--");
                        }
                        else
                        {
                            sbComData.Append(EscapeDoubleQuotation(arrayComputerInfo[i].MachineInfo.UUID));
                        }
                        sbComData.Append("\"");

                        strArrayCsvData[i] = sbComData.ToString();
                    }
                }
                else
                {
                    logger.WarnFormat("{0} :: ExportComputerInfo, GetAllComputerProperty is null.", pageName);
                }
                return strArrayCsvData;
            }

            /// <summary>
            /// Add csv file is head
            /// </summary>
            /// <param name="strarrayCsvData"></param>
            /// <returns></returns>
            private string AddCSVFileHead(string[] strarrayCsvData)
            {
                // Create head
                StringBuilder sbLine1 = new StringBuilder();
                // The header names are written unquoted and unescaped, unlike the data fields.
                sbLine1.Append(GetLocalResource("Text_TableHead_MachineName"));
                sbLine1.Append(",");
                sbLine1.Append(GetLocalResource("Text_TableHead_IdentName"));
                sbLine1.Append(",");
                sbLine1.Append(GetLocalResource("Text_TableHead_GroupPath"));
                sbLine1.Append(",");
                sbLine1.Append(GetLocalResource("Text_TableHead_MACAddress"));
                sbLine1.Append(",");
                sbLine1.Append(GetLocalResource("Text_TableHead_IP"));
                sbLine1.Append(",");
                sbLine1.Append(GetLocalResource("Text_TableHead_KernelID"));
                sbLine1.Append(",");
                sbLine1.Append(GetLocalResource("Text_TableHead_KernelDispName"));
                sbLine1.Append(",");
                sbLine1.Append(GetLocalResource("Text_TableHead_UUID"));
                // The header and each data line end in CRLF.
                sbLine1.Append("\r\n");

                // Create body
                StringBuilder sbAllLine = new StringBuilder();
                // Null slots, left for computers without a group path, are skipped here, so they
                // produce no blank lines.
                for (int i = 0; i < strarrayCsvData.Length; i++)
                {
                    if (strarrayCsvData[i] != null)
                    {
                        sbAllLine.Append(strarrayCsvData[i]);
                        sbAllLine.Append("\r\n");
                    }
                }

                StringBuilder csv = new StringBuilder();
                // The file always starts with the line "Version:1.0", followed by the header and
                // then the rows. AppendLine ends it with Environment.NewLine.
                csv.AppendLine(string.Format("Version:{0}", "1.0"));
                csv.Append(sbLine1.ToString());
                csv.Append(sbAllLine.ToString());

                return csv.ToString();
            }

            /// <summary>
            /// Comverts a single DOUBLE QUOTATION to two consecutive DOUBLE QUOTATION.
            /// </summary>
            /// <param name="strString">Specified string.</param>
            /// <returns>The converted string.</returns>
            private string EscapeDoubleQuotation(string strString)
            {
                // Null and empty values are returned unchanged; a null then appends nothing, so
                // the field becomes "".
                if (string.IsNullOrEmpty(strString))
                    return strString;

                System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
                CharEnumerator chEnmuerator = strString.GetEnumerator();
                while (chEnmuerator.MoveNext())
                {
                    char ch = chEnmuerator.Current;
                    // Each quote character is written twice, so a"b becomes a""b, which keeps the
                    // quoted CSV field intact.
                    if (ch == '\"') sbResult.Append(ch);
                    sbResult.Append(ch);
                }
                return sbResult.ToString();
            }
        }
    }
}
