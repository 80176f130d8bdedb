/*
 * Serves the detail settings form through three request actions. "show" returns the current
 * server, scenario timeout, wake-on-LAN and DHCP settings as JSON. "checkbackupfolder" checks the
 * proposed folders and reports whether the backup folder exists. "submit" checks the folders again
 * and writes the form values back. Page_Load first loads the DetailSet object from the per-session
 * API into a field, and the chosen handler reads or edits it. Folder paths pass through
 * GetFormatFolders before IsSubFolder compares them, so the nesting checks run on absolute paths
 * that end in a backslash.
 */
using Spring.Web.UI;
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;
using WebConsole.Base.Control;
using WebConsole.Common.Serialize;
using WebConsole.Dpm;
using Caltetix.Dpm.IO;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Operate Detail Settin page.
    /// </summary>
    public partial class Resource_Manager_Action_DetailSettingAction : SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Collects the key/value pairs for this request's single JSON answer. Each request gets a
        /// new page instance, so the table starts empty and Hashtable.Add meets no duplicate keys.
        /// </summary>
        private Hashtable dataSerializer = new Hashtable();

        /// <summary>
        /// Set in Page_Load before any handler runs. Initialize, CheckFolder and Execute all read
        /// it without a null check, so any new action must set it first.
        /// </summary>
        private IDetailSetInfo detailSetInfo;
        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            DPMUtility.DumpHttpReuest(Request, logger);

            string actionName = Request["action"];
            switch (actionName)
            {
                case "show":
                    detailSetInfo = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DetailSet;
                    Initialize();
                    break;
                case "submit":
                    detailSetInfo = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DetailSet;
                    Execute();
                    break;
                case "checkbackupfolder":
                    detailSetInfo = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DetailSet;
                    CheckFolder();
                    break;
                // A missing or unknown action only logs a warning and writes nothing to the
                // response.
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            logger.DebugFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        #endregion Page Events

        #region Page Private Method

        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

            string id = Request["id"];
            string currentKey = Resources.Message.DPM.Global.Title_DetailSetting;
            // Breadcrumb built from the request id and this page's title, with an inert javascript
            // link for the current entry.
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"], currentKey, "javascript:return void(0);"));

            IDpmServerInfo dpmServerInfo = detailSetInfo.ServerInfo;

            dataSerializer.Add("ComputerName", dpmServerInfo.ServerName);

            // The same IP address array is passed as both arguments. On submit, Execute stores
            // whatever is posted under "ipAddressCombBox" directly into IPAddressSelect.
            dataSerializer.Add("IPAddressCombBox", CreateIPAddressCombBox(dpmServerInfo.IPAddress));
            dataSerializer.Add("IPAddressSelect", dpmServerInfo.IPAddressSelect);

            dataSerializer.Add("BKFolderPath", dpmServerInfo.BKFolderPath);
            dataSerializer.Add("PHOFolderPath", dpmServerInfo.PHOFolderPath);
            dataSerializer.Add("OperateWithClientService", dpmServerInfo.OperateWithClientService);
            dataSerializer.Add("AutoUpgrade", dpmServerInfo.AutoUpgrade);
            dataSerializer.Add("LicenseCount", dpmServerInfo.LicenseCount); //LicenseCount
            
            ScenarioTimeout sta =  detailSetInfo.ScenarioTimeout;
            dataSerializer.Add("HWSet", sta.HW);
            dataSerializer.Add("LinuxInstall", sta.InstallLinux);

            WakeOnLanInfo wl = detailSetInfo.WakeOnLanInfo;
            // The key names differ from the properties: MagicPacket goes out as
            // RemotePowerOnInterval and WakeOnLan as RemotePowerOnTimeout. Execute reads them back
            // from "remotepoweroninterval" and "remotepowerontimeout", so both sides must change
            // together.
            dataSerializer.Add("RemotePowerOnInterval", wl.MagicPacket);
            dataSerializer.Add("RemotePowerOnTimeout", wl.WakeOnLan);
            dataSerializer.Add("ExecCount", wl.ExecCount);
            dataSerializer.Add("DHCPServerless", detailSetInfo.DHCPServerless);
            dataSerializer.Add("Place", detailSetInfo.Place);
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(dataSerializer));

            logger.DebugFormat("Exit  : {0}.Initialize", this.GetType().Name);
        }
        /// <summary>
        /// The control name "ipAddressCombBox" is also the form field name that Execute reads on
        /// submit.
        /// </summary>
        private SSCMenu CreateIPAddressCombBox(string[] ipAddressArray)
        {
            return WebConsole.Common.Util.CommonUtility.CreateActionCombBox("ipAddressCombBox", ipAddressArray, ipAddressArray);
        }
        /// <summary>
        /// Applies the same nesting rules as Execute to the folders typed in the form
        /// ("backupfolder", "imagefolder") and answers with existbackupfolder. Unlike Execute, it
        /// changes no settings.
        /// </summary>
        private void CheckFolder()
        {
            logger.DebugFormat("Enter : {0}.CheckFolder", this.GetType().Name);

            IDpmServerInfo dpmServerInfo = detailSetInfo.ServerInfo;
            // This is the PHO folder already stored on the server, not the form value. Comparing
            // against it stops both the new backup folder and the new PHO folder from sitting
            // inside the current one.
            string originalImageFolder = dpmServerInfo.PHOFolderPath;
            string backupFolder = Request["backupfolder"];
            string imageFolder = Request["imagefolder"];
            // All three paths are normalized in place first. Without this, "C:/data/bk" would not
            // start with "C:\data\" and would slip past the prefix test in IsSubFolder.
            GetFormatFolders(ref backupFolder, ref originalImageFolder, ref imageFolder);

            //Check whether Backup folder is a subfolder of PHO folder or Original Image folder 
            if (IsSubFolder(backupFolder, originalImageFolder))
            {
                throw new Caltetix.Dpm.OperationException((string)GetLocalResourceObject("Msg_Error_ImageSubFolder"));
            }
            if (IsSubFolder(backupFolder, imageFolder))
            {
                throw new Caltetix.Dpm.OperationException((string)GetLocalResourceObject("Msg_Error_ImageSubFolder"));
            }

            //Check whether PHO folder is a subfolder of Original Image folder
            if (IsSubFolder(imageFolder, originalImageFolder))
            {
                throw new Caltetix.Dpm.OperationException((string)GetLocalResourceObject("Msg_Error_OriginalSubFolder"));
            }

            // Stays false when the field is empty, when the folder does not exist, or when the
            // check throws. The exception is only logged, so the client sees false rather than an
            // error.
            bool existbackupfolder = false;
            if (!string.IsNullOrEmpty(backupFolder))
            {
                try
                {
                    existbackupfolder = System.IO.Directory.Exists(backupFolder);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Failed to check whether backup folder exist. Folder : {0}, Exception: \n{1}", Request["backupfolder"], ex);
                }
            }
            dataSerializer.Add("existbackupfolder", existbackupfolder);
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(dataSerializer));

            logger.DebugFormat("Exit  : {0}.CheckFolder", this.GetType().Name);
        }
        /// <summary>
        /// Saves the detail settings. The folder nesting rules are checked again here because the
        /// "checkbackupfolder" call is advisory.
        /// </summary>
        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

            IDpmServerInfo dpmServerInfo = detailSetInfo.ServerInfo;

            // Execute reads the form fields "sharefolderBK" and "sharefolderPHO", not
            // CheckFolder's "backupfolder" and "imagefolder".
            string originalImageFolder = dpmServerInfo.PHOFolderPath;
            string backupFolder = Request["sharefolderBK"];
            string imageFolder = Request["sharefolderPHO"];
            GetFormatFolders(ref backupFolder, ref originalImageFolder, ref imageFolder);

            //Check whether Backup folder is a subfolder of PHO folder or Original Image folder 
            if (IsSubFolder(backupFolder, originalImageFolder))
            {
                throw new Caltetix.Dpm.OperationException((string)GetLocalResourceObject("Msg_Error_ImageSubFolder"));
            }
            if (IsSubFolder(backupFolder, imageFolder))
            {
                throw new Caltetix.Dpm.OperationException((string)GetLocalResourceObject("Msg_Error_ImageSubFolder"));
            }

            

            //Check whether PHO folder is a subfolder of Original Image folder
            if (IsSubFolder(imageFolder, originalImageFolder))
            {
                throw new Caltetix.Dpm.OperationException((string)GetLocalResourceObject("Msg_Error_OriginalSubFolder"));
            }

            // The paths are stored without the trailing backslash that FormatPath added, so
            // "D:\Images\Backup\" is saved as "D:\Images\Backup". The backslash is only needed for
            // the prefix comparison.
            dpmServerInfo.BKFolderPath = backupFolder;
            dpmServerInfo.PHOFolderPath = imageFolder;
            if (dpmServerInfo.BKFolderPath.EndsWith("\\"))
            {
                dpmServerInfo.BKFolderPath = dpmServerInfo.BKFolderPath.Substring(0,dpmServerInfo.BKFolderPath.Length - 1);
            }
            if (dpmServerInfo.PHOFolderPath.EndsWith("\\"))
            {
                dpmServerInfo.PHOFolderPath = dpmServerInfo.PHOFolderPath.Substring(0, dpmServerInfo.PHOFolderPath.Length - 1);
            }
            dpmServerInfo.IPAddressSelect = Request["ipAddressCombBox"];
            // A checkbox counts as set only when the posted value is exactly "useclientservice"
            // (and "useupgrade" below). An absent field clears the flag.
            if (Request["clientservicecheckbox"] == "useclientservice")
            {
                dpmServerInfo.OperateWithClientService = true;
            }
            else
            {
                dpmServerInfo.OperateWithClientService = false;
            }
            if (Request["upgradeclientservicecheckbox"] == "useupgrade")
            {
                dpmServerInfo.AutoUpgrade = true;
            }
            else
            {
                dpmServerInfo.AutoUpgrade = false;
            }
            // The license count is written only on the enterprise edition. On other editions the
            // posted value is ignored and the stored count stays.
            if (ProductManager.Instance.ManifestInfo.IsEnterpriseEdtion())
            {
                dpmServerInfo.LicenseCount = Convert.ToInt32(Request["licensecount"]);
            }

            ScenarioTimeout sta = detailSetInfo.ScenarioTimeout;
            // Convert.ToInt32 turns a missing field (null) into 0 and throws FormatException on
            // non-numeric text. An unparsable value therefore ends the request before DetailSet is
            // reassigned.
            sta.HW = Convert.ToInt32(Request["hardwareset"]);
            sta.InstallLinux = Convert.ToInt32(Request["linuxinstall"]);
            // The edited timeout object is assigned back through the property setter, as is the
            // WakeOnLanInfo object below.
            detailSetInfo.ScenarioTimeout = sta;

            WakeOnLanInfo wl = detailSetInfo.WakeOnLanInfo;
            wl.MagicPacket = Convert.ToInt32(Request["remotepoweroninterval"]);
            wl.WakeOnLan = Convert.ToInt32(Request["remotepowerontimeout"]);
            wl.ExecCount = Convert.ToInt32(Request["execcount"]);
            detailSetInfo.WakeOnLanInfo = wl;
            // "selectdhcp" must parse as a Boolean, or Boolean.Parse throws. True means a DHCP
            // server is used, so DHCPServerless is its inverse, and Place is changed only in that
            // case. With false, the previous Place is kept.
            detailSetInfo.DHCPServerless = !Boolean.Parse(Request["selectdhcp"]);
            if (Boolean.Parse(Request["selectdhcp"]))
            {
                detailSetInfo.Place = (DHCPPlaceKind)WebConsole.Common.Util.CommonUtility.ConvertStringToEnum(typeof(DHCPPlaceKind), Request["selectdhcptype"]);
            }
            // Assigning the edited object back to DetailSet hands the changes to the session API.
            // No other save call follows the field edits above.
            DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DetailSet = detailSetInfo;

            logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
        }

        /// <summary>
        /// Converts forward slashes to backslashes and ensures one trailing backslash, so
        /// "D:/Images" becomes "D:\Images\"; null or empty input is left alone. The trailing
        /// backslash keeps IsSubFolder from treating "D:\Images2\" as inside "D:\Images\".
        /// </summary>
        private void FormatPath(ref string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                path = path.Replace('/', '\\');
                if (!path.EndsWith("\\"))
                {
                    path = path + "\\";
                }
            }
        }

        /// <summary>
        /// Returns true only when path starts with parentPath (ignoring case) and something remains
        /// after removing it. "D:\Images\Backup\" under "D:\Images\" gives true, while the same
        /// folder twice leaves an empty string and gives false. An empty path or parent always
        /// gives false, so an unset folder never fails a check.
        /// </summary>
        private bool IsSubFolder(string path,string parentPath)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(path)
                && !string.IsNullOrEmpty(parentPath)
                && path.IndexOf(parentPath, StringComparison.OrdinalIgnoreCase) == 0
                && path.ToLower().Replace(parentPath.ToLower(), "").Length > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Each non-empty path is made absolute through DirectoryInfo.FullName, which resolves
        /// relative parts against the process's current directory. If that throws, a warning is
        /// logged and the raw text is kept, but FormatPath in finally still runs, so every
        /// non-empty result ends in a backslash. Null or empty inputs come back unchanged.
        /// </summary>
        private void GetFormatFolders(ref string backupFolder,ref string originalImageFolder,ref string imageFolder)
        {
            if (!string.IsNullOrEmpty(backupFolder))
            {
                try
                {
                    //remove /, add any \ in the folder path tail
                    System.IO.DirectoryInfo backupdi = new System.IO.DirectoryInfo(backupFolder);
                    backupFolder = backupdi.FullName;
                }
                catch (Exception ex)
                {
                    logger.WarnFormat("{0}.Execute : failed to get BKFolderPath({1}).\n{2}", this.GetType().Name, backupFolder, ex);
                }
                finally
                {
                    FormatPath(ref backupFolder);
                }
            }

            if (!string.IsNullOrEmpty(originalImageFolder))
            {
                try
                {
                    //remove /, add any \ in the folder path tail
                    System.IO.DirectoryInfo imagedi = new System.IO.DirectoryInfo(originalImageFolder);
                    originalImageFolder = imagedi.FullName;
                }
                catch (Exception ex)
                {
                    logger.WarnFormat("{0}.Execute : failed to get original PHOFolderPath({1}).\n{2}", this.GetType().Name, originalImageFolder, ex);
                }
                finally
                {
                    FormatPath(ref originalImageFolder);
                }
            }

            if (!string.IsNullOrEmpty(imageFolder))
            {
                try
                {
                    //remove /, add any \ in the folder path tail
                    System.IO.DirectoryInfo imagedi = new System.IO.DirectoryInfo(imageFolder);
                    imageFolder = imagedi.FullName;
                }
                catch (Exception ex)
                {
                    logger.WarnFormat("{0}.Execute : failed to get PHOFolderPath({1}).\n{2}", this.GetType().Name, imageFolder, ex);
                }
                finally
                {
                    FormatPath(ref imageFolder);
                }
            }
        }
        #endregion Page Private Method
    }
}
