/*
 * Serves the computer summary page and answers the actions selected by the "action" request value.
 * "show" sends JSON holding the node path, the license-based configuration menu and the summary
 * table, while "refresh" sends only the table. The table is built in two steps: CreateSummaryList
 * turns the SummaryCount from the session's API into ResourceSummaryInfo rows, and
 * SummaryTableModel turns each row into a linked name cell and a number cell. Three more actions
 * run a CSV export of all computer properties through RequestExportData under one shared key:
 * prepare, ask whether it is ready, then download. Page_Error handles failures of the download
 * action itself and leaves all other actions to the base page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;
using System.Threading;
using WebConsole.Dpm.Business;
using System.Collections;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Resource_Computer_Action_ManagerSummaryAction ComputerSummary server side
    /// </summary>
    public partial class Resource_Computer_Action_ManagerSummaryAction : SSCPage
    {
        #region Parameter & Sub Class

        /// <summary>
        /// log output class
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// page name
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_ManagerSummaryAction).Name;

        /// <summary>
        /// sser-defined class(ResourceSummaryInfo) for 
        ///  ComputerSummary
        /// </summary>
        public class ResourceSummaryInfo
        {
            #region Parameter

            /// <summary>
            /// Backing fields for the properties below. The count is held as text because the
            /// constructors convert it once and the number cell is built from a string.
            /// </summary>
            private string ResourceNameField;
            private string ResourceCountField;
            private string ResourceIconField;
            private string ResourceUrlField;
            private string CSSField;
            #endregion

            #region Attribute

            /// <summary>
            /// Resource Name - Property
            /// </summary>
            public string ResourceName
            {
                set
                {
                    this.ResourceNameField = value;
                }
                get
                {
                    return this.ResourceNameField;
                }
            }


            /// <summary>
            /// Resource Count - Property
            /// </summary>
            public string ResourceCount
            {
                set
                {
                    this.ResourceCountField = value;
                }
                get
                {
                    return this.ResourceCountField;
                }
            }


            /// <summary>
            /// Resource Icon - Property
            /// </summary>
            public string ResourceIcon
            {
                set
                {
                    this.ResourceIconField = value;
                }
                get
                {
                    return this.ResourceIconField;
                }
            }


            /// <summary>
            /// Resource url - Property
            /// </summary>
            public string ResourceUrl
            {
                set
                {
                    this.ResourceUrlField = value;
                }
                get
                {
                    return this.ResourceUrlField;
                }
            }

            /// <summary>
            /// Css - Property
            /// </summary>
            public string CSS
            {
                set
                {
                    this.CSSField = value;
                }
                get
                {
                    return this.CSSField;
                }
            }
            #endregion

            #region Operations
            /// <summary>
            /// Construct function
            /// </summary>
            /// <param name="name">Resource Name</param>
            /// <param name="count">Resource Count</param>
            /// <param name="icon">Resource Icon</param>
            /// <param name="url">Resource url</param>
            public ResourceSummaryInfo(string name, int count, string icon, string url)
            {
                ResourceNameField = name;
                // The int is turned to text here, so later readers of ResourceCount get a string,
                // never the number.
                ResourceCountField = count.ToString();
                ResourceIconField = icon;
                ResourceUrlField = url;
            }


            /// <summary>
            /// Construct function
            /// </summary>
            /// <param name="name">Resource Name</param>
            /// <param name="count">Resource Count</param>
            /// <param name="icon">Resource Icon</param>
            /// <param name="url">Resource url</param>
            /// <param name="css">Resource CSS</param>
            public ResourceSummaryInfo(string name, int count, string icon, string url, string css)
                : this(name, count, icon, url)
            {
                // A null or empty css is not stored, so CSSField stays null and ConvertToCell then
                // leaves the cell's own css untouched.
                if (!string.IsNullOrEmpty(css))
                {
                    CSSField = css;
                }
            }
            #endregion

        }

        /// <summary>
        /// sser-defined class(SummaryTableModel) for
        /// ComputerSummary
        /// </summary>
        public class SummaryTableModel : SSCTableModel
        {
            #region  Operations

            /// <summary>
            /// construct function
            /// </summary>
            /// <param name="columnCount">Total Column Count</param>
            public SummaryTableModel(int columnCount)
                : base(columnCount)
            {
            }


            /// <summary>
            /// Convert Object Data to Table Column Data
            /// </summary>
            /// <param name="obj">summary info array</param>
            /// <param name="column">column index</param>
            /// <returns>table column data</returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Any object of another type gives a logged warning and a null cell rather than an
                // exception.
                if (obj is ResourceSummaryInfo)
                {
                    // This default cell is what comes back for any column index other than 0 or 1.
                    SSCTableCell cell = new SSCTableCell();
                    ResourceSummaryInfo info = obj as ResourceSummaryInfo;
                    switch (column)
                    {
                        //  set  cell value with serial number
                        case 0:
                            // Column 0 is an image link: the name is passed both as the first and
                            // the last argument, with the row's URL and icon in between. The CSS
                            // is applied afterwards, so the level-two rows get their indent style.
                            cell = SSCTableCell.CreateImageLinkCell(info.ResourceName, info.ResourceUrl, info.ResourceIcon, info.ResourceName);
                            if (!string.IsNullOrEmpty(info.CSS))
                            {
                                cell.css = info.CSS;
                            }
                            break;
                        case 1:
                            // Column 1 shows the count string that the constructor produced from
                            // the int.
                            cell = SSCTableCell.CreateNumberCell(info.ResourceCount);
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
            #endregion
        }

        /// <summary>
        /// ComputerInfo data Export class
        /// </summary>
        private class RequestExportData : AsynchronousRequestData
        {
            /// <summary>
            /// All three export actions in Page_Load build this class with the same key string, so
            /// the prepare, poll and download requests all refer to the same export.
            /// </summary>
            public RequestExportData(string sessionKey) : base(sessionKey) { }

            /// <summary>
            /// In Page_Load the prepare call is given Session.SessionID. This parameter's text is
            /// the key used with DpmAPIManager.GetAPI, so the export reads the computers of the
            /// caller's own session.
            /// </summary>
            public override object GetDataCore(object parameter)
            {
                IList<IComputerInfo> arrayComputerInfo = DpmAPIManager.GetAPI(parameter.ToString()).Resource.GetAllComputerProperty();
                return    GetCSVFileString(arrayComputerInfo);
            }

            /// <summary>
            /// The file name is fixed as export.csv. If the prepared data is null or not a string,
            /// an empty body is written instead of failing.
            /// </summary>
            public override void ResponseDataCore(object data)
            {
                string fileName = "export.csv";
                string export = data as string;
                DPMUtility.ExportCSVFile(fileName, (export == null) ? string.Empty : export);
            }

            /// <summary>
            /// concat information
            /// </summary>
            /// <param name="arrayComputerInfo">computerInfo Array</param>
            /// <returns> string of *.csv</returns>
            private  string GetCSVFileString(IList<IComputerInfo> arrayComputerInfo)
            {
                // Rows are built first and the localized header is then put in front of them. A
                // null computer list therefore gives a file with the header line only.
                string[]  strarrayCsvData = ConvertComputerInfoToStringArray(arrayComputerInfo);
                return AddCSVFileHead(strarrayCsvData);
            }


            /// <summary>
            /// set ComputerInfo to string[]
            /// </summary>
            /// <param name="arrayComputerInfo">computerInfo Array</param>
            /// <returns>string[] data</returns>
            private string[] ConvertComputerInfoToStringArray(IList<IComputerInfo> arrayComputerInfo)
            {
                // An empty array is the result for a null list, so AddCSVFileHead's loop runs zero
                // times.
                string[] strarrayData = new string[0];
                if ( arrayComputerInfo  != null)
                {
                    // Each slot index matches the index in the list. Computers that are skipped
                    // keep a null slot rather than shifting later rows up.
                    strarrayData = new string[arrayComputerInfo.Count];
                    // Get every computer info from all computer info.
                    int nCountComputerInfo = -1;
                    // The counter starts at -1 and is raised before use, so it equals the loop
                    // item's index. That lets the indexer calls below read the same computer as
                    // comInfo.
                    foreach (IComputerInfo comInfo in arrayComputerInfo)
                    {
                        nCountComputerInfo++;
                        // A computer with no group name is not exported. Its null slot is dropped
                        // when the body is joined.
                        if (string.IsNullOrEmpty(comInfo.MachineInfo.GroupName))
                        {
                            strarrayData[nCountComputerInfo] = null;
                        }
                        else
                        {
                            //Structure csv
                            StringBuilder sb = new StringBuilder();
                            // Every field is wrapped in double quotes so commas inside a value do
                            // not split the column. Only the computer, group and kernel display
                            // names have embedded quotes doubled.
                            sb.Append("\"");
                            // Example: a computer named ab"c is written as "ab""c", with the quote
                            // doubled inside the surrounding quotes.
                            sb.Append(EscapeDoubleQuotation(arrayComputerInfo[nCountComputerInfo].MachineInfo.ComputerName));
                            sb.Append("\"");
                            sb.Append(",");
                            sb.Append("\"");
                            string sGroupName = EscapeDoubleQuotation(arrayComputerInfo[nCountComputerInfo].MachineInfo.GroupName);
                            sb.Append(sGroupName);
                            sb.Append("\"");
                            sb.Append(",");
                            sb.Append("\"");
                            // Whether the column is empty is decided by the primary MAC only. When
                            // it is present, the whole MACAddress collection is formatted by the
                            // helper, and "--" marks the missing case.
                            string sMACAddress = arrayComputerInfo[nCountComputerInfo].MachineInfo.PrimaryMACAddress.MacValue;
                            if (string.IsNullOrEmpty(sMACAddress))
                            {
                                sb.Append("--");
                            }
                            else
                            {
                                sb.Append(DataAccessHelper.GetMutilMacStirng( arrayComputerInfo[nCountComputerInfo].MachineInfo.MACAddress ));
                            }
                            sb.Append("\"");
                            sb.Append(",");
                            sb.Append("\"");
                            // The test uses CommunicationIP, but the value written is the helper's
                            // string for the full IP collection.
                            string sComIP = arrayComputerInfo[nCountComputerInfo].MachineInfo.CommunicationIP;
                            if (string.IsNullOrEmpty(sComIP))
                            {
                                sb.Append("--");
                            }
                            else
                            {
                                sb.Append(DataAccessHelper.GetMutilIPStirng( arrayComputerInfo[nCountComputerInfo].MachineInfo.IP ));
                            }
                            sb.Append("\"");
                            sb.Append(",");
                            sb.Append("\"");
                            // Kernel ID and UUID are written without quote escaping; only the
                            // display name next to them is passed through EscapeDoubleQuotation.
                            string sKernelID = arrayComputerInfo[nCountComputerInfo].MachineInfo.KernelInfo.KernelID;
                            if (string.IsNullOrEmpty(sKernelID))
                            {
                                sb.Append("--");
                            }
                            else
                            {
                                sb.Append(sKernelID);
                            }
                            sb.Append("\"");
                            sb.Append(",");
                            sb.Append("\"");
                            string sKernelDispName = arrayComputerInfo[nCountComputerInfo].MachineInfo.KernelInfo.SetDispName;
                            if (string.IsNullOrEmpty(sKernelDispName))
                            {
                                sb.Append("--");
                            }
                            else
                            {
                                sb.Append(EscapeDoubleQuotation(sKernelDispName));
                            }
                            sb.Append("\"");
                            sb.Append(",");
                            sb.Append("\"");
                            // A computer with only a name and a group gives the row
                            // "PC1","G","--","--","--","--","--", with seven quoted columns in
                            // header order.
                            string sUUID = arrayComputerInfo[nCountComputerInfo].MachineInfo.UUID;
                            if (string.IsNullOrEmpty(sUUID))
                            {
                                sb.Append("--");
                            }
                            else
                            {
                                sb.Append(arrayComputerInfo[nCountComputerInfo].MachineInfo.UUID);
                            }
                            sb.Append("\"");
                            strarrayData[nCountComputerInfo] = sb.ToString();
                        }
                    }
                }
                else
                {
                    logger.WarnFormat("{0} :: ExportComputerInfo, GetAllComputerProperty is null.", pageName);
                }
                return strarrayData;
            }

            /// <summary>
            /// data add *.csv head
            /// </summary>
            /// <param name="strarrayCsvData">string array</param>
            /// <returns>string data of *.csv</returns>
            private string AddCSVFileHead(string[] strarrayCsvData)
            {
                // Header texts come from local resources and are neither quoted nor escaped. Their
                // order must match the seven columns built per row above.
                StringBuilder sbHead = new StringBuilder();
                sbHead.Append(GetLocalResource("Text_TableHead_ComputerName"));
                sbHead.Append(",");
                sbHead.Append(GetLocalResource("Text_TableHead_GroupName"));
                sbHead.Append(",");
                sbHead.Append(GetLocalResource("Text_TableHead_MACAddress"));
                sbHead.Append(",");
                sbHead.Append(GetLocalResource("Text_TableHead_IP"));
                sbHead.Append(",");
                sbHead.Append(GetLocalResource("Text_TableHead_KernelID"));
                sbHead.Append(",");
                sbHead.Append(GetLocalResource("Text_TableHead_KernelDispName"));
                sbHead.Append(",");
                sbHead.Append(GetLocalResource("Text_TableHead_UUID"));
                sbHead.Append("\r\n");

                StringBuilder sbBody = new StringBuilder();
                // Null slots, from skipped computers, are left out. Every kept row ends with CRLF,
                // including the last. Example: three computers, one with no group, give a header
                // line plus two data lines.
                for (int nCount = 0; nCount < strarrayCsvData.Length; nCount++)
                {
                    if (strarrayCsvData[nCount] != null)
                    {
                        sbBody.Append(strarrayCsvData[nCount]);
                        sbBody.Append("\r\n");
                    }
                }
                StringBuilder sbData = new StringBuilder();
                sbData.Append(sbHead.ToString());
                sbData.Append(sbBody.ToString());
                return sbData.ToString();
            }

            /// <summary>
            /// add Escape for double quotation 
            /// </summary>
            /// <param name="strString">string of head or body</param>
            /// <returns> when not has double quotation, return strString data; when has double quotation, return dealed data for display csv file.</returns>
            private string EscapeDoubleQuotation(string strString)
            {
                // Each double quote is emitted twice, following the usual CSV rule for quotes
                // inside a quoted field. Example: x"y"z becomes x""y""z.
                if (!string.IsNullOrEmpty(strString))
                {
                    StringBuilder sb = new StringBuilder();
                    CharEnumerator ence = strString.GetEnumerator();
                    while (ence.MoveNext())
                    {
                        char ch = ence.Current;
                        if (ch == '"')
                        {
                            sb.Append('"');
                        }
                        sb.Append(ch);
                    }
                    return sb.ToString();
                }
                // A null or empty value comes back unchanged. StringBuilder.Append adds nothing
                // for a null string, so the field becomes "".
                return strString;
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Page_Load method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region [1]Entry Log
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            #endregion

            #region [2] Common check control
            // Writes the incoming request's details to the log before any branching.
            DPMUtility.DumpHttpReuest(Request,logger);
         
            #endregion

            #region [3] Check parameter and branch

            // A missing action is null, matches no case and falls through to the warning.
            switch (Request["action"])
            {
                case "show":
                    #region [3.1] Page initilize
                    // Page Init
                    PageInit();
                    #endregion
                    break;
                case "PrepareExportData":
                    #region [3.2] Prepare ComputerList Data for Export Action
                    // Starts building the export data with the session ID as the parameter that
                    // GetDataCore receives.
                    new RequestExportData("ManagerSummaryAction_ExportData").PerpareData(Session.SessionID);
                    #endregion
                    break;
                case "QueryIsExportReady":
                    #region [3.3] Query ComputerList Export Data is Ready  Action
                    // Answers the client's poll about whether the data stored under the shared key
                    // is ready.
                    new RequestExportData("ManagerSummaryAction_ExportData").QueryIsReady();
                    #endregion
                    break;
                case "ComputerInfoExport":
                    #region [3.4] Export ComputerList Action
                    // Sends the prepared data back to the client. Errors raised here are handled
                    // by the ComputerInfoExport branch of Page_Error.
                    new RequestExportData("ManagerSummaryAction_ExportData").ResponseData();
                    #endregion
                    break;
                // Refresh starts from an empty Hashtable, so its JSON holds only the summarytable
                // entry and no menu or node path.
                case "refresh":
                    #region  [3.5] refresh ComputerSummary Action
                    // Response Refresh
                    ResponseTables(new Hashtable());
                    #endregion
                    break;
                default:
                    #region [3.6] The unregistered processing type
                    // A missing action is logged as the text "null" so that the log line still
                    // shows something.
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    #endregion
                    break;
            }
            #endregion

            #region [4]exit initilize error page
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
            #endregion
        }

        /// <summary>
        /// page ajax response process
        /// </summary>
        /// <param name="serializerData">hashtable for page json</param>
        private void ResponseTables(Hashtable serializerData)
        {
            logger.DebugFormat("Enter : {0} :: ResponseTables", pageName);

            //Get DPMServerInfo
            var dpmServerInfo = DpmAPIManager.GetAPI(Session.SessionID).ActiveDpmServer;

            // When the trial check returns -2, no summary counts are fetched. The table is then
            // built from null, and InitSummaryTable makes the same check so it never reads that
            // null list.
            if (DPMUtility.GetTrialPeriod() != -2)
            {
                //get summary count information
                SummaryCount summaryCount = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetResourceSummary();

                //create list ComputerSummary
                List<ResourceSummaryInfo> xGridInfoList = CreateSummaryList(summaryCount);

                //create page table
                SSCTableView tab = InitSummaryTable(xGridInfoList);

                //add tab table to json message
                serializerData.Add("summarytable", tab);
            }
            else
            {
                // Header-only table: with the -2 result, InitSummaryTable adds no rows.
                SSCTableView tab = InitSummaryTable(null);
                serializerData.Add("summarytable", tab);
            }
            //push to page
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat("Exit : {0} :: ResponseTables", pageName);
        }

        /// <summary>
        /// page Init method
        /// </summary>
        private void PageInit()
        {           
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);
            
            // Entries must be added before ResponseTables is called, because that call writes the
            // response.
            Hashtable serializerData = new Hashtable();
            
            // Add NodePath
            serializerData.Add(@"nodepath", DPMUtility.GetNodepath(Request["id"]));
			
            // Create Config Menu
	   	    SSCMenu sscMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ManagerSummary", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);

	   	    //Add Config Menu
	   	    serializerData.Add("ConfigurationMenu", sscMenu);
            
            // Create Page Table
            ResponseTables(serializerData);
            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }
        /// <summary>
        ///  Create Display List From SummaryCount
        /// </summary>
        /// <param name="summaryCount">SummaryCount</param>
        /// <returns> return summary table List</returns>
        private List<ResourceSummaryInfo> CreateSummaryList(  SummaryCount  summaryCount )
        {
            logger.DebugFormat("Enter : {0} :: CreateSummaryList", pageName);
                      
            //sub node shoule has the css of the level2 start
            string displayCSS = "secondlevel";
            // Row order is fixed: computers, then three computer-status sub-rows, then scenarios,
            // then images, then four image-type sub-rows. Only the sub-rows get the "secondlevel"
            // CSS; the three top rows are created without CSS.
            List<ResourceSummaryInfo> xGridInfoList = new List<ResourceSummaryInfo>();
            // The link target is a tree node ID built from the request's "id", a fixed code and
            // the ComputerGroupList node type, turned into a select URL.
            ResourceSummaryInfo computerSummaryInfo = new ResourceSummaryInfo(Resources.Messages.Text_Computer, summaryCount.ComputerCount,Resources.Images.Img_Tree_CMPGroup,DPMUtility.GetActionSelectedUrl(DPMUtility.CreateTreeNodeId(Request["id"], "00000001", TreeNodeType.ComputerGroupList)));
            xGridInfoList.Add(computerSummaryInfo);

            // CommputeStatus execute
            ResourceSummaryInfo executeSummaryInfo = new ResourceSummaryInfo(Resources.Messages.Text_ComputerStatus_Execute, summaryCount.ExecutingComputerCount, Resources.Images.Img_Computer_Execution
                , GetScenarioExecuteListUrl(ComputerStatus.Execute), displayCSS);
            // The execute row links to the monitor list filtered by status "1".
            xGridInfoList.Add(executeSummaryInfo);

            // CommputeStatus error
            ResourceSummaryInfo errorSummaryInfo = new ResourceSummaryInfo(Resources.Messages.Text_ComputerStatus_SnrError, summaryCount.ErrorComputerCount, Resources.Images.Img_Computer_SnrError
                , GetScenarioExecuteListUrl(ComputerStatus.SnrError), displayCSS);
            // Error and stop both map to status "2" in GetScenarioExecuteListUrl, so these two
            // rows open the same filtered list.
            xGridInfoList.Add(errorSummaryInfo);

            //CommputeStatus stop
            ResourceSummaryInfo stopSummaryInfo = new ResourceSummaryInfo(Resources.Messages.Text_ComputerStatus_Stop, summaryCount.InterruptComputerCount, Resources.Images.Img_Computer_Interrupt
                , GetScenarioExecuteListUrl(ComputerStatus.Interrupt), displayCSS);
            xGridInfoList.Add(stopSummaryInfo);

            // The scenario row is top level, so it is created without CSS and links to the
            // scenario group list tree node.
            xGridInfoList.Add(new ResourceSummaryInfo(Resources.Messages.Text_Scenario, summaryCount.ScenarioCount, Resources.Images.Img_ScenarioGroup_Root, DPMUtility.GetActionSelectedUrl(DPMUtility.CreateTreeNodeId(Request["id"], "00000002", TreeNodeType.ScenarioGroupList))));

            // The disk row holds the total image count and is top level. The four rows after it
            // split that total by image kind.
            ResourceSummaryInfo diskSummaryInfo = new ResourceSummaryInfo(Resources.Messages.TreeNode_Resource_Image, summaryCount.ImageCount, Resources.Images.Img_Package, GetPackageListUrl(ImageKind.DISK));
            xGridInfoList.Add(diskSummaryInfo);

            // Each image-kind row links to the image list with its ImageKind preselected through
            // GetPackageListUrl.
            ResourceSummaryInfo hwSummaryInfo = new ResourceSummaryInfo(Resources.Messages.Text_ImageType_HW, summaryCount.HWImageCount, Resources.Images.Img_Package, GetPackageListUrl(ImageKind.HW) , displayCSS);
            xGridInfoList.Add(hwSummaryInfo);

            ResourceSummaryInfo osSummaryInfo = new ResourceSummaryInfo(Resources.Messages.Text_ImageType_OS, summaryCount.OSImageCount, Resources.Images.Img_Package, GetPackageListUrl(ImageKind.OS), displayCSS);
            xGridInfoList.Add(osSummaryInfo);

            ResourceSummaryInfo softwareSummaryInfo = new ResourceSummaryInfo(Resources.Messages.Text_ImageType_Package, summaryCount.PackageImageCount, Resources.Images.Img_Package, GetPackageListUrl(ImageKind.SOFT), displayCSS);
            xGridInfoList.Add(softwareSummaryInfo );

            ResourceSummaryInfo partitionSummaryInfo = new ResourceSummaryInfo(Resources.Messages.Text_ImageType_Backup, summaryCount.BackupImageCount, Resources.Images.Img_Package, GetPackageListUrl(ImageKind.BACKUP), displayCSS);
            xGridInfoList.Add(partitionSummaryInfo);

            logger.DebugFormat("Exit : {0} :: CreateSummaryList", pageName);

            return xGridInfoList;
        }

        private string GetScenarioExecuteListUrl(ComputerStatus computerStatus)
        {
            // Execute maps to "1", Interrupt and SnrError both map to "2", and any other status
            // maps to "0".
            string statusParam = string.Empty;
            
            switch (computerStatus)
            {
                case ComputerStatus.Execute:
                    statusParam = "1";
                    break;
                case ComputerStatus.Interrupt:
                case ComputerStatus.SnrError:
                    statusParam = "2";
                    break;
                default:
                    statusParam = "0";
                    break;
            }
            // Doubled braces are literal braces for string.Format. With "1" the text becomes
            // {parameters:{status:"1"},actionParameters:{status:"1"}}.
            string actionParam = @"{{parameters:{{status:""{0}""}},actionParameters:{{status:""{0}""}}}}";
            // The detail-view JavaScript function is nested inside a URL that first changes to the
            // "Monitor" perspective and opens a fixed node there.
            string url = DPMUtility.GetChangePerspectiveAndOpenDetailViewUrl("Monitor", "40000001", GetOpenDetailViewUrl("40000001", string.Format(actionParam, statusParam), "true"), "true", "null");
            return url;
        }

        private string GetPackageListUrl(ImageKind imageKind)
        {
            // The enum's integer value is put in quotes. Example: a kind whose value is n gives
            // {parameters:{imageTypeSelect:"n"},actionParameters:{imageTypeSelect:"n"}}.
            string actionParam = @"{{parameters:{{imageTypeSelect:""{0}""}},actionParameters:{{imageTypeSelect:""{0}""}}}}";
            // The target is an Image-type tree node under the request's "id", opened with the
            // filter above and the select flag "true".
            string url = DPMUtility.GetOpenDetailViewUrl(DPMUtility.CreateTreeNodeId(Request["id"], "00000003", TreeNodeType.Image), string.Format(actionParam, (int)imageKind), "true");
            return url;
        }

        private string GetOpenDetailViewUrl(string id, string options, string isSelect)
        {
            // Builds JavaScript source text, not a URL. Example: id X, options {a:1} and "true"
            // give function(){Utility.openDetailView("X",{a:1},true);}. Only the id is quoted, so
            // the options text must already be a valid JS object literal.
            string result = @"function(){{Utility.openDetailView(""{0}"",{1},{2});}}";
            return string.Format(result, id, options, isSelect);
        }
        /// <summary>
        /// create table of Resource_Manager_Summary page
        /// </summary>
        /// <param name="summaryInfo">summary</param>
        /// <returns></returns>
        private SSCTableView InitSummaryTable(List<ResourceSummaryInfo> summaryInfo)
        {
            logger.DebugFormat("Enter : {0} :: InitSummaryTable", pageName);
            // This first instance is replaced by the one CommonUtility creates below.
            SSCTableView tableView = new SSCTableView();

            // deputy count of columns.
            SummaryTableModel model = new SummaryTableModel(2);

            // initialization header info that is show in HTML header.
            model.head = DPMUtility.CreateTableHeadRow(new string[] { (string)GetLocalResourceObjectWithoutTransliteration("Text_ResourceType"), Resources.Messages.Text_ResourceNum });

            // Rows are set only when the trial check does not return -2. Outside that case
            // summaryInfo must be non-null, because ToArray is called on it.
            if (DPMUtility.GetTrialPeriod() != -2)
            {
                model.SetObjects(summaryInfo.ToArray());
            }
            // The table view is produced from the model, which by now holds the head row and any
            // rows set above.
            tableView = CommonUtility.CreateSSCTableView(model);

            logger.DebugFormat("Exit : {0} :: InitSummaryTable", pageName);
            return tableView;
        }

        /// <summary>
        /// Page Error Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Error(object sender, EventArgs e)
        {
            // Only the ComputerInfoExport action gets its own handling here. Errors from every
            // other action go to the base page's handler.
            logger.DebugFormat("Enter : {0} :: Page_Error", pageName);
            // Member Export
            if ("ComputerInfoExport".Equals(Request["action"]))
            {
                //Get The Exception
                Exception exception = Server.GetLastError();

                // With no recorded error there is nothing to report, so the method returns without
                // clearing anything.
                if (exception == null)
                {
                    logger.DebugFormat("Exit : {0} :: Page_Error because exception is null", pageName);
                    return;
                }

                // exit link 
                if (exception is ThreadAbortException)
                {
                    // Ending a response in ASP.NET raises ThreadAbortException, so it is cleared
                    // without being reported.
                    Server.ClearError();
                    return;
                }

                if (exception is UnauthorizedAccessException)
                {
                    // An access failure logs the user out of DPM and clears the error. No error
                    // JSON is written in this case.
                    LogOnManager.DPMLogout();
                    Server.ClearError();
                    logger.DebugFormat("Exit : {0} :: Page_Error because UnauthorizedAccessException", pageName);
                    return;
                }

                // Push Exception to stack
                WebConsole.Dpm.Util.SSCExceptionHandler.Instance.Push(DPMUtility.ConvertToClientException(exception));

                //Clear error
                Server.ClearError();

                // return Error Message
                ExitSSCExceptionByJson(false, false);

            }
            else
            {
                // For all other actions, including the two other export steps, the base page's
                // error handling applies.
                base.Page_Error(sender, e);
            }
            logger.DebugFormat("Exit : {0} :: Page_Error", pageName);
        }
        #endregion
    }
}
