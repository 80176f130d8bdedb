/*
 * Serves this page's requests as JSON, choosing the work by the "action" parameter: init, show,
 * refresh, deletefile or refreshafterdelete. Page_Load normalizes the "path" and "oldpath"
 * parameters into the currentPath and oldPath fields. GetFileSystem registers
 * FileSystemTableDelegateMethod as the handler for "filesystemtable" and calls it once. The
 * handler fetches one page of entries from the remote API and converts them with
 * ConvertPathListToFileTree into Fileinfor rows for SummaryTableModel. currentPath and oldnum are
 * shared state: a failed fetch rolls them back to oldPath and the saved page number before the
 * exception propagates.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using log4net;

using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>Computer FileSystem Information Page</summary>
    public partial class Resource_Computer_Action_ComputerFileSystemAction : SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;
        private const string pageName = "Resource_Computer_Action_ComputerFileSystemAction";
        /// <summary>
        /// Target folder with "/" separators and a trailing "/". It can be replaced by oldPath when
        /// a fetch fails, or by "/" in ConvertPathListToFileTree, and GetFileSystem writes it to
        /// the response after that.
        /// </summary>
        string currentPath = string.Empty;
        /// <summary>
        /// Normalized like currentPath; it is the folder that currentPath falls back to when an
        /// Init fetch fails.
        /// </summary>
        string oldPath = string.Empty;
        /// <summary>
        /// Page number that a failed Init fetch restores on the saved table view; show and
        /// refreshafterdelete copy the saved view's page into it.
        /// </summary>
        int oldnum = 1;
        /// <summary>
        /// Assigned only by the init branch; Action4RefreshPage uses its own local of the same
        /// name.
        /// </summary>
        IComputerInfo comInfo;
        /// <summary>
        /// Last breadcrumb label in both nodepath variants.
        /// </summary>
        string caption = Resources.Message.DPM.Global.Title_FileSystem;

        /// <summary>
        /// Page Load Event
        /// </summary>
        /// <param name="sender"
        ///     description>Object</param>
        /// <param name="e"
        ///     description>EventArgs</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            Util.DPMUtility.DumpHttpReuest(Request, logger);
            // Define hashtable only for breadcrumbs and current path
            Hashtable serializerData = new Hashtable();
            // Defaults to page 1, so a failed fetch in init or refresh puts the saved table back
            // on its first page.
            oldnum = 1;
            // Identifies the computer; it is parsed here and also read again from the request by
            // GetFileSystem and GetJavascriptAction.
            string extensionData = Request["extensionData"];
            ComputerIdentifier computerIdentifier = new ComputerIdentifier(extensionData);

            // For GetComputerInfo
            if (string.IsNullOrEmpty(extensionData))
            {
                logger.Error("computerID is null");
                // An empty extensionData stops the request before any branch runs or any response
                // is written.
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            if (Request["path"] != null)
            {
                currentPath = Request["path"];
                // Check if it is drive root
                if (!string.IsNullOrEmpty(currentPath))
                {
                    // For example "C:\Windows" becomes "C:/Windows/" and "C:" becomes "C:/". An
                    // empty value is left unchanged, so it can still mean the top level.
                    currentPath = currentPath.Replace(@"\", @"/");
                    // Safe to take the last character because the empty case was excluded just
                    // above.
                    if (currentPath.Substring(currentPath.Length - 1, 1) != "/")
                    {
                        currentPath += "/";
                    }
                }
            }
            else
            {
                currentPath = string.Empty;
            }
            // oldPath gets the same normalization so a rollback leaves currentPath in the same
            // form.
            if (Request["oldpath"] != null)
            {
                oldPath = Request["oldpath"];
                // Check if it is drive root
                if (!string.IsNullOrEmpty(oldPath))
                {
                    oldPath = oldPath.Replace(@"\", @"/");
                    if (oldPath.Substring(oldPath.Length - 1, 1) != "/")
                    {
                        oldPath += "/";
                    }
                }
            }
            else
            {
                oldPath = string.Empty;
            }
            // Any other or missing action writes nothing and only logs the exit.
            switch (Request["action"])
            {
                case "init":
                    this.comInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetTargetInfo(computerIdentifier.UUID, computerIdentifier.MACAddress, GetPowerStatusKind.UseOS, 1);
                    // Any nonzero machine error code becomes an OperationException before anything
                    // is added to the response.
                    if (comInfo.MachineInfo.ErrorCode != 0)
                    {
                        throw new OperationException(this.comInfo.MachineInfo.ErrorCode, this.comInfo.MachineInfo.ErrorMessage);
                    }
                    string name = ComputerUtility.GetComputerDisplayName(this.comInfo);

                    // Get Base Information
                    SSCObjectTableView baseInfoTable = ComputerUtility.InitBaseInfoTable(this.comInfo);

                    // Add the base information table view to serializer data
                    serializerData.Add("baseInfoTable", baseInfoTable);

                    // Add Configuration menu to serializer data
                    SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerFileSystem", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    // Hashtable.Add throws on a repeated key, so each key is added once per
                    // request; GetFileSystem adds only "currentPath" and "filesystemtable".
                    serializerData.Add("ConfigurationMenu", configurationMenu);

                    // Set the nodepath in serializerData
                    if ("ComputerGroup".Equals(Request["from"]))
                    {
                        serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], caption, "void(0)"));
                    }
                    else
                    {
                        string selectPage = DPMUtility.GetActinSelectedUrl(name, Request["parentID"], extensionData, "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");
                        serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], name, selectPage, caption, "void(0)"));
                    }
                    SSCMenu fileLinkMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerFileSystem", "FileLinkMenu", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializerData.Add("FileLinkMenu", fileLinkMenu);
                    serializerData.Add("filesystemCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
                    // Runs last, so a listing failure throws before anything has been written to
                    // the response.
                    GetFileSystem(serializerData);
                    Response.Write(JsonSerializer.Instance.ToJson(serializerData));
                    break;
                //When click the icon refresh&config or drop-down menu,the page connect this branch 
                case "show":
                    // Takes the previously saved table, records its page in oldnum and resets it
                    // to page 1. A failed fetch puts the recorded page back through the delegate's
                    // catch.
                    SSCTableView savedFileSystemTableView = CommonUtility.GetDetailTableView("filesystemtable");
                    if (savedFileSystemTableView != null)
                    {
                        oldnum = savedFileSystemTableView.currentPage;
                        savedFileSystemTableView.currentPage = 1;
                    }
                    GetFileSystem(serializerData);
                    Response.Write(JsonSerializer.Instance.ToJson(serializerData));
                    break;
                case "refresh":
                    Action4RefreshPage(serializerData, computerIdentifier);
                    break;
                case "deletefile":
                    FileDelete(serializerData, computerIdentifier);//call method deletefiles
                    break;
                case "refreshafterdelete":
                    // Records the saved page without resetting it; the fetch itself still asks for
                    // page 1.
                    SSCTableView DeletefileSystemTableView = CommonUtility.GetDetailTableView("filesystemtable");
                    if (DeletefileSystemTableView != null)
                    {
                        oldnum = DeletefileSystemTableView.currentPage;
                    }
                    string requestedPath = currentPath;
                    //Try 50 times to get filelists
                    for (int i = 0; i < 50; i++)
                    {
                        try
                        {
                            currentPath = requestedPath;
                            //Call method GetFileSystem to get file lists
                            GetFileSystem(serializerData);                            
                        }
                        catch (OperationException ex)
                        {
                            if (i == 49 || ex.Error.ErrorCode != 7785)
                            {
                                //No permission to get File list, throw Exception
                                throw ex;
                            }
                            else
                            {
                                //No permission to get File list 
                                Thread.Sleep(100);
                                continue;
                            }
                        }
                        //Success to get File list ,end for
                        break;
                    }

                    // Exceptions that are not OperationException leave the loop at once and skip
                    // this write.
                    Response.Write(JsonSerializer.Instance.ToJson(serializerData));
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        //When delete file,action run
        private void FileDelete(Hashtable serializerData, ComputerIdentifier identifier)
        {
            // Each "+" becomes "%2b" before splitting, so UrlDecode below gives back a literal
            // plus rather than a space. The "selected" parameter must be present.
            string[] deleteFilePaths1 = CommonUtility.StringSplit(Request["selected"].Replace("+", "%2b"));

            IComputerFileInfo fileInfo = new ComputerFileInfo();

            fileInfo.UUID = identifier.UUID;
            fileInfo.MAC = identifier.MACAddress;
            // Only the first selected entry is deleted.
            fileInfo.FilePathDest = HttpUtility.UrlDecode(deleteFilePaths1[0]);
            fileInfo.OperateType = FileOperateType.DELETE;
            // Any failure of the remote delete propagates before the response is written.
            DpmAPIManager.GetAPI(Session.SessionID).Remote.ExecFileSystem(fileInfo);
            // Nothing is added to serializerData here, so the serialized table is empty.
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
        }

        //When refresh the page ,action run
        private void Action4RefreshPage(Hashtable serializerData, ComputerIdentifier identifier)
        {
            // Uses GetComputer instead of GetTargetInfo. Unlike init, this path adds neither
            // FileLinkMenu nor the display-count combo box.
            IComputerInfo comInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(identifier, GetPowerStatusKind.UseOS, true);
            if (comInfo.MachineInfo.ErrorCode != 0)
            {
                throw new OperationException(comInfo.MachineInfo.ErrorCode, comInfo.MachineInfo.ErrorMessage);
            }
            if ("ComputerGroup".Equals(Request["from"]))
            {
                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], caption, "void(0)"));
            }
            else
            {
                // The link URL is built from MachineInfo.ComputerName, while the crumb text uses
                // the display name.
                string selectUrl = DPMUtility.GetActinSelectedUrl(comInfo.MachineInfo.ComputerName, Request["parentID"], Request["extensionData"], "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");
                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], ComputerUtility.GetComputerDisplayName(comInfo), selectUrl, caption, "void(0)"));
            }
            // Get Base Information
            SSCObjectTableView baseInfoTable = ComputerUtility.InitBaseInfoTable(comInfo);

            // Add the base information table view to serializer data
            serializerData.Add("baseInfoTable", baseInfoTable);

            // Add Configuration menu to serializer data
            SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerFileSystem", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
            serializerData.Add("ConfigurationMenu", configurationMenu);

            GetFileSystem(serializerData);
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
        }

        /// <summary>
        /// Get FileSystem information and set to serializer
        /// </summary>
        /// <param name="dataSerializer">Data collection for page serializer processing</param>
        private void GetFileSystem(Hashtable dataSerializer)
        {
            logger.InfoFormat("Enter : {0} :: GetFileSystem", pageName);

            //Build TableParameters parameter object
            TableParameters tableParameters =
                new TableParameters("filesystemtable", DPMUtility.GetDefaultDisplayCount(),
                    1, 0, true);
            //Save table view Handler method
            TableMultiPageSortDelegate tableViewHandlerMethod =
                new TableMultiPageSortDelegate(FileSystemTableDelegateMethod);
            //Save method parameter
            object[] args = new object[] { Request["parentID"], Request["extensionData"], Request["filter"] };
            //Save table view Handler and Handler metho  parameter to session object
            DPMUtility.SaveTableViewHandler("filesystemtable", tableViewHandlerMethod, args);
            //Invoke method to get table view object
            SSCTableView filesystemtable = FileSystemTableDelegateMethod(TableViewOperation.Init, "filesystemtable",
                tableParameters.MaxRows, tableParameters.CurrentPage, tableParameters.SortColumn,
                tableParameters.IsAsc);

            // Added after the fetch, so the client receives currentPath after any rollback or "/"
            // substitution.
            dataSerializer.Add("currentPath", currentPath);
            dataSerializer.Add("filesystemtable", filesystemtable);

            logger.InfoFormat("Exit : {0} :: GetFileSystem", pageName);
        }

        private SSCTableView FileSystemTableDelegateMethod(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            int[] sortColumns = { 0, 1, 2, 3, 4, 5 };
            int sortColumnCounter = sortColumns[0];
            // These are the arguments saved by GetFileSystem; paging calls made later depend on
            // them.
            object[] param = DPMUtility.GetTableViewParameters(tableViewId) as object[];

            var computerIdentifier = new ComputerIdentifier(param[1] as string);
            IComputerFileInfo fileinfo = null;

            try
            {
                // currentPage and maxRows select one page on the remote side; currentPath is
                // already in "/" form.
                fileinfo = DpmAPIManager.GetAPI(Session.SessionID).Remote.GetFileSystem(computerIdentifier.UUID,
                               computerIdentifier.MACAddress,
                               currentPath.Replace(@"\", @"/"),
                               currentPage,
                               sortColumnCounter,
                               maxRows);

            }
            catch
            {
                // On Init only, the saved table's page and currentPath go back to their previous
                // values. Other operations change no state here. The exception is always rethrown.
                SSCTableView errMessageTable = Common.Util.CommonUtility.GetDetailTableView("filesystemtable");
                if (tableViewOperation == TableViewOperation.Init)
                {
                    if (errMessageTable != null)
                    {
                        errMessageTable.currentPage = oldnum;
                    }
                    currentPath = oldPath;
                }
                throw;
            }

            //Define header row
            SummaryTableModel summaryTableModel = new SummaryTableModel(4);
            summaryTableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(new string[] { Resources.Messages.Text_FileName, Resources.Messages.Text_Updatedate, Resources.Messages.Text_Size }, 
                new string[] { "5%", "30%", "20%", "25%" });



            List<Fileinfor> fileInfoList = new List<Fileinfor>();
            // Can also insert a ".." entry into fileinfo.FileInfoList and change currentPath.
            fileInfoList = ConvertPathListToFileTree(fileinfo, param[2] as string);
            // Row ids are each entry's display text, so "..", drive names and folder names become
            // ids as well.
            summaryTableModel.SetObjects(fileInfoList.ToArray(),SetRowId(fileInfoList));
            // The pager size comes from CountAll, while the rows hold only the page returned.
            SSCTableView filesystemtable = DPMUtility.CreateSSCTableView(summaryTableModel, maxRows, fileinfo.CountAll, currentPage);
            // Saving the view lets show, refreshafterdelete and the delegate's own catch read its
            // currentPage later.
            Common.Util.CommonUtility.SaveDetailTableView(filesystemtable, tableViewId);
            return filesystemtable;
        }

        /// <summary>
        /// This is the fileinfor class of computer file system Page which can inherit
        /// </summary>
        public class Fileinfor
        {
            /// <summary>
            /// This is constructor
            /// </summary>
            public Fileinfor()
            {
                // Filepro is never null on a new instance, so ConvertPathListToFileTree sets its
                // members directly.
                filefield = new FilePro();
            }

            private FilePro filefield;
            private string fieldsize;
            private string fieldupatedate;

            /// <summary>
            /// Get or Set Filepro
            /// </summary>
            public FilePro Filepro
            {
                get
                {
                    return this.filefield;
                }
                set
                {
                    this.filefield = value;
                }
            }

            /// <summary>
            /// Get or Set Size
            /// </summary>
            public string Size
            {
                get
                {
                    return this.fieldsize;
                }
                set
                {
                    this.fieldsize = value;
                }
            }

            /// <summary>
            /// Get or Set UpdateDate
            /// </summary>
            public string UpdateDate
            {
                get
                {
                    return this.fieldupatedate;
                }
                set
                {
                    this.fieldupatedate = value;
                }
            }

        }//Fileinfo

        /// <summary>
        /// This is FilePro class
        /// </summary>
        public class FilePro
        {
            private string iconField;
            private string textField;
            private string actionField;
            /// <summary>
            /// Holds "FolderUE", "Drive", "Folder" or "File" as set in ConvertPathListToFileTree,
            /// or null for other entry types; ConvertToCell compares it with "File".
            /// </summary>
            private string filetype;

            /// <summary>
            /// Get or Set Icon
            /// </summary>
            public string Icon
            {
                get
                {
                    return this.iconField;
                }
                set
                {
                    this.iconField = value;
                }
            }

            /// <summary>
            /// Get or Set text
            /// </summary>
            public string Text
            {
                get
                {
                    return this.textField;
                }
                set
                {
                    this.textField = value;
                }
            }

            /// <summary>
            /// Get or Set action
            /// </summary>
            public string Action
            {
                get
                {
                    return this.actionField;
                }
                set
                {
                    this.actionField = value;
                }
            }

            /// <summary>
            /// Get or Set Type
            /// </summary>
            public string Type
            {
                get
                {
                    return this.filetype;
                }
                set
                {
                    this.filetype = value;
                }
            }

        }//FileProp

        /// <summary>
        /// Turns the remote listing into display rows in the server's order. It may add a ".." row
        /// and may set currentPath to "/".
        /// </summary>
        private List<Fileinfor> ConvertPathListToFileTree(IComputerFileInfo fileinfo, string filter)
        {
            //Begin method
            logger.DebugFormat("Enter : {0} :: ConvertPathListToFileTree", pageName);
            List<Fileinfor> fileinforList = new List<Fileinfor>();
            // A null listing gives an empty list.
            if (fileinfo != null)
            {
                string options = null;
                if (!string.IsNullOrEmpty(filter)) //Add filter into options
                {
                    CommonUtility.StringSplit(filter);
                    // For example the filter "*.log" gives the options text {filter:'*.log'}.
                    options = string.Format("{{filter:'{0}'}}", filter);
                }

                // A drive entry means the listing is the set of roots. A ".." entry means the
                // server already supplied the parent row.
                FileInfor fileinfoDrive = fileinfo.FileInfoList.FirstOrDefault(c => c.FileType == FileType.DRIVE);
                FileInfor fileinfoParent = fileinfo.FileInfoList.FirstOrDefault(b => b.Name == "..");

                // Adds a parent row at the head when the server gave none and the path is neither
                // empty nor "/". "C:/Windows/" gets one, while "/" and "" do not. The row is added
                // to this page's list but is not counted in CountAll.
                if (fileinfoDrive == null && fileinfoParent == null && !string.IsNullOrEmpty(currentPath) && !currentPath.Equals("/", StringComparison.OrdinalIgnoreCase))
                {
                    fileinfo.FileInfoList.Insert(0, new FileInfor() { Name = ".." });
                }
                // An empty path whose listing has no drives is treated as the root, so the client
                // gets "/" back.
                if (fileinfoDrive == null && fileinfoParent == null && string.IsNullOrEmpty(currentPath))
                {
                    currentPath = "/";
                }
                foreach (FileInfor fileinform in fileinfo.FileInfoList)
                {

                    Fileinfor fileinforItem = new Fileinfor();
                    // Add byte size
                    fileinforItem.Size = DPMUtility.ConvertDiskSize(fileinform.Size);
                    fileinforItem.UpdateDate = fileinform.UpdateTime;

                    // Parent Folder
                    if ("..".Equals(fileinform.Name))
                    {
                        // Name
                        fileinforItem.Filepro.Text = fileinform.Name;

                        // Type
                        fileinforItem.Filepro.Type = "FolderUE";

                        // Action
                        fileinforItem.Filepro.Action = GetJavascriptAction("..", options);

                        // Icon
                        fileinforItem.Filepro.Icon = Resources.ControlImages.Img_FolderTree_FolderUEIcon;

                        // Attributes
                        fileinforItem.Size = "";
                        fileinforItem.UpdateDate = "";

                    }
                    // Drive
                    else if (fileinform.FileType == FileType.DRIVE)
                    {
                        //name
                        fileinforItem.Filepro.Text = fileinform.Name;

                        // Type
                        fileinforItem.Filepro.Type = "Drive";

                        // Action
                        fileinforItem.Filepro.Action = GetJavascriptAction(fileinforItem.Filepro.Text, options);

                        // Icon
                        fileinforItem.Filepro.Icon = Resources.ControlImages.Img_FolderTree_DriveIcon;

                        // Attributes
                        fileinforItem.Size = "";
                    }
                    // Folder
                    else if (fileinform.FileType == FileType.FOLDER)
                    {
                        // Name
                        fileinforItem.Filepro.Text = fileinform.Name;

                        // Type
                        fileinforItem.Filepro.Type = "Folder";

                        // Action
                        fileinforItem.Filepro.Action = GetJavascriptAction(fileinforItem.Filepro.Text.Replace("/", string.Empty), options);

                        // Icon
                        fileinforItem.Filepro.Icon = Resources.ControlImages.Img_FolderTree_FolderIcon;

                        // Attributes
                        fileinforItem.Size = "";
                    }
                    // Files
                    else if (fileinform.FileType == FileType.FILE)
                    {
                        // Name
                        fileinforItem.Filepro.Text = fileinform.Name;
                        // Type
                        fileinforItem.Filepro.Type = "File";
                    }
                    // Entries of any other type are still added, with only Size and UpdateDate
                    // set.
                    fileinforList.Add(fileinforItem);
                }

            }

            logger.DebugFormat("Exit : {0} :: ConvertPathListToFileTree", pageName);
            return fileinforList;
        }

        /// <summary>
        /// Returns one id per row in the same order as the rows.
        /// </summary>
        private string[] SetRowId(List<Fileinfor> fileInfoList)
        {
            if (fileInfoList == null)
            {
                // A null list is rejected, although ConvertPathListToFileTree always returns a
                // list.
                throw InternalOperationException.ArgumentError;
            }
            List<string> returnString = new List<string>();
            foreach (Fileinfor fileInfo in fileInfoList)
            {
                returnString.Add(fileInfo.Filepro.Text);
            }
            return returnString.ToArray();
        }

        /// <summary>
        /// Builds a link that calls createFolderAndFile with the computer identifier and the path.
        /// For the extensionData value E and the path "logs" the result is
        /// javascript:createFolderAndFile('E','logs');
        /// </summary>
        private string GetJavascriptAction(string path, string options)
        {
            logger.DebugFormat("Enter : {0} :: GetJavascriptAction", pageName);

            List<string> parameters = new List<string>();
            string uuid = string.Empty;
            // The identifier stored at index 1 of the saved table arguments is preferred. The
            // request's extensionData is used when there are no saved arguments.
            object[] param = DPMUtility.GetTableViewParameters("filesystemtable") as object[];
            if (param != null && param.Length > 0)
            {

                uuid = param[1] as string;

            }
            else
            {
                uuid = Request["extensionData"];
            }
            if (uuid != null)
            {
                uuid = uuid.Replace("\\", "\\\\").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "\\'");
            }
            AddParameterToList(uuid, ref parameters);
            if (path != null)
            {
                // "&" is replaced first so the entities added afterwards are not escaped again.
                // The quote escape keeps a name such as "a'b" inside the quoted argument as
                // 'a\'b'.
                path = path.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "\\'");
            }
            AddParameterToList(path, ref parameters);

            logger.DebugFormat("Exit : {0} :: GetJavascriptAction", pageName);
            // The path argument is passed unchanged here, and the options value does not reach the
            // link.
            return string.Format("javascript:createFolderAndFile({0},{1});", parameters.ToArray());
        }

        private void AddParameterToList(string parameter, ref List<string> parameters)
        {
            logger.DebugFormat("Enter : {0} :: AddParameterToList", pageName);
            // A null or empty value becomes the bare token null, so the script receives null
            // rather than an empty string.
            if (string.IsNullOrEmpty(parameter))
            {
                parameter = "null";
            }
            else
            {
                // Other values are wrapped in single quotes to form JavaScript string literals.
                parameter = String.Format("'{0}'", parameter);
            }
            parameters.Add(parameter);
            logger.DebugFormat("Exit : {0} :: AddParameterToList", pageName);
        }

        /// <summary>
        /// Summary Table View-SSC-Model using SSC-Table
        /// </summary>
        public class SummaryTableModel : SSCTableModel
        {
            /// <summary>
            /// The constructor of the SummaryTableModel class
            /// </summary>
            /// <param name="columnCount">column number of the table</param>
            public SummaryTableModel(int columnCount)
                : base(columnCount, TableModelType.SortStaticTable)
            {
            }

            /// <summary>
            /// Convert the object of ResourceSummaryInfo type to SSCTableCell object
            /// </summary>
            /// <param name="obj">object to be converted</param>
            /// <param name="column">according if the converted result type</param>
            /// <returns>SSCTableCell object </returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Any object other than Fileinfor gets a logged warning and a null cell.
                if (obj is Fileinfor)
                {
                    SSCTableCell result = new SSCTableCell();
                    Fileinfor fileInfo = obj as Fileinfor;
                    switch (column)
                    {
                        case 0:
                            // Only files render as plain text; every other row becomes an image
                            // link that uses its action and icon.
                            if (fileInfo.Filepro.Type == "File")
                            {
                                result = SSCTableCell.CreateTextCell(fileInfo.Filepro.Text);
                            }
                            else
                            {
                                result = SSCTableCell.NewCreateImageLinkCell(fileInfo.Filepro.Text, fileInfo.Filepro.Action, fileInfo.Filepro.Icon, fileInfo.Filepro.Text);
                            }
                            break;
                        case 1:
                            result = SSCTableCell.CreateTextCell(fileInfo.UpdateDate);
                            break;
                        case 2:
                            result = SSCTableCell.CreateTextCell(fileInfo.Size);
                            break;
                        case 3:
                            // Column 3 sends the entry type to the client but is hidden from view.
                            result = SSCTableCell.CreateTextCell(fileInfo.Filepro.Type);
                            result.visible = false;
                            break;

                    }
                    // A column index above 3 returns the empty cell created above.
                    return result;
                }
                logger.WarnFormat("{0}.SummaryTableModel :: ConvertToRows, Object is Not ResourceSummaryInfo Type.", pageName);
                return null;
            }
        }
    }
}
