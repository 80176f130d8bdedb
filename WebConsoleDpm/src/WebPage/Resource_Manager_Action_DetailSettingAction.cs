/*
 * Reads and saves the DPM server's detail settings for the session, choosing the path from the
 * "action" request value. Every action first loads the DetailSet object into a field, which
 * Initialize, CheckFolder and Execute all read. "show" flattens the server info, kernel selectors,
 * scenario timeouts, Wake-on-LAN values, DHCP choice and automatic OS deployment settings into one
 * JSON object, and fills in defaults for unset deployment values. "checkbackupfolder" and "submit"
 * both normalize the backup and image folder paths and reject a folder nested inside another.
 * "submit" then copies the posted form values onto the settings and assigns the DetailSet back
 * through the session's API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using log4net;

using System.IO;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using System.Collections;
using WebConsole.Common;
using WebConsole.Common.Util;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using System.Web.SessionState;

namespace WebConsole.Dpm.WebPage {
	/// <summary>
	/// IRequiresSessionState makes Session available, and its SessionID selects the DPM API
	/// instance used throughout.
	/// </summary>
	public class Resource_Manager_Action_DetailSettingAction : SSCPage, IRequiresSessionState {
		public Resource_Manager_Action_DetailSettingAction() : base() {
		}

		private static ILog logger = DpmLog.WebConsole;
		/// <summary>
		/// Set by Page_Load before any handler runs; the handlers use it without a null check.
		/// </summary>
		private IDetailSetInfo detailSetInfo;
		private Hashtable dataSerializer = new Hashtable();

		/// <summary>
		/// Typed views of the current context's profile and application instance; the casts throw
		/// if the runtime types differ.
		/// </summary>
		protected ProfileCommon Profile {
			get {
				return (ProfileCommon)this.Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		#region Event.

		/// <summary>
        /// Page_Loadイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e) {
			logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
			DPMUtility.DumpHttpReuest(Request, logger);
			// Each recognized action loads detailSetInfo before calling its handler, because the
			// handlers read that field; an unknown action only logs a warning and writes nothing.
			switch (this.Request["action"]) {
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
			default:
				logger.Warn("Request[\"action\"] is error.");
				break;
			}

			logger.DebugFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }


        #endregion Event.

		#region Private methods.

		/// <summary>
		/// 初期化処理。
		/// </summary>
		private void Initialize () {	
			logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

			String nodeId = this.Request["id"];
			String nodepath = Resources.Message.DPM.Global.Title_DetailSetting;
			// The breadcrumb has one entry, titled with the detail setting title, that links
			// nowhere.
			dataSerializer.Add("nodepath", DPMUtility.GetNodepath(this.Request["id"], nodepath, "javascript:return void(0);"));

			IDpmServerInfo serverInfo =  detailSetInfo.ServerInfo;
			dataSerializer.Add("ComputerName", serverInfo.ServerName);
			dataSerializer.Add("IPAddressCombBox", CreateIPAddressCombBox(serverInfo.IPAddress));
			dataSerializer.Add("IPAddressSelect", serverInfo.IPAddressSelect);
			dataSerializer.Add("BKFolderPath", serverInfo.BKFolderPath);
			dataSerializer.Add("PHOFolderPath", serverInfo.PHOFolderPath);
			dataSerializer.Add("OperateWithClientService", serverInfo.OperateWithClientService);
			dataSerializer.Add("AutoUpgrade", serverInfo.AutoUpgrade);
			dataSerializer.Add("LicenseCount", serverInfo.LicenseCount);

			// Adds the kernel selectors and their flags to dataSerializer, so it must run before
			// the JSON is written.
			CreateKernelComboBox(serverInfo);

			ScenarioTimeout scenarioTimeout = detailSetInfo.ScenarioTimeout;
			dataSerializer.Add("HWSet", scenarioTimeout.HW);
			dataSerializer.Add("LinuxInstall", scenarioTimeout.InstallLinux);
			dataSerializer.Add("ErrorStop", scenarioTimeout.ErrorStop);

			WakeOnLanInfo wolInfo = detailSetInfo.WakeOnLanInfo;
			dataSerializer.Add("RemotePowerOnInterval", wolInfo.MagicPacket);
			dataSerializer.Add("RemotePowerOnTimeout", wolInfo.WakeOnLan);
			dataSerializer.Add("ExecCount", wolInfo.ExecCount);

			dataSerializer.Add("DHCPServerless", detailSetInfo.DHCPServerless);
			dataSerializer.Add("Place", detailSetInfo.Place);

			var dep = detailSetInfo.AutoOsDeployment;
			dataSerializer.Add("AutoOSDeployment", dep.Enable);
			// Zero means unset: a stored ConcurrencyNumbers of 0 is shown as 5, and a
			// WaitingTimeout of 0 as 60.
			dataSerializer.Add("ConcurrencyNumbers", dep.ConcurrencyNumbers == 0 ? 5 : dep.ConcurrencyNumbers);
			dataSerializer.Add("DeployWaitingTimeout", dep.WaitingTimeout == 0 ? 60 : dep.WaitingTimeout); // 単位 分
			dataSerializer.Add("DeployGroupName", string.IsNullOrWhiteSpace(dep.GroupName) ? "AutoOSDeployment" : dep.GroupName);
			dataSerializer.Add("DeployOSId", dep.DeployOSId);
			dataSerializer.Add("DeployOSName", dep.DeployOSName);
			dataSerializer.Add("ScenarioName", dep.ScenarioName);
			// The OS type is lowercased to match the lowercase action values of the OS type menu;
			// an unset type selects "win10".
			dataSerializer.Add("OSTypeCombBox", CreateOSTypeCombBox("OsTypeCombBox", string.IsNullOrWhiteSpace(dep.OSType)? "win10" :dep.OSType.ToLower()));
			// The stored encoded Pw is sent as is; Execute compares the posted value with it and
			// re-encodes only when they differ, so an untouched field keeps its stored encoding.
			dataSerializer.Add("OSPassword", dep.OSPassword.Pw);
			// Patterns are shown one per line, or "*" when there are none; Execute splits the
			// posted text back on line breaks.
			dataSerializer.Add("ModelName", (dep.ModelNamePattern == null || dep.ModelNamePattern.Count == 0) ? "*" : string.Join(Environment.NewLine, dep.ModelNamePattern));

			Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));

			logger.DebugFormat("Exit  : {0}.Initialize", this.GetType().Name);
		}

		/// <summary>
		/// The same array supplies both labels and values, so each address is shown and posted as
		/// itself.
		/// </summary>
		private SSCMenu CreateIPAddressCombBox(string[] ipAddressArray) {
			return CommonUtility.CreateActionCombBox("ipAddressCombBox", ipAddressArray, ipAddressArray);
		}

		/// <summary>
		/// ia32Count and ipfCount track the position the next item will take in each combo box, so
		/// a display-name item can point back through "KernelDispName_{index}" to its kernel ID
		/// item.
		/// </summary>
		private void CreateKernelComboBox (IDpmServerInfo serverInfo) {
			bool isShowIPFKernel = false;
			string deletedIPFKernelID = string.Empty;
			int ia32Count = 0;
			int ipfCount = 0;
			SSCMenu ia32ComboBox = new SSCMenu() { id = "ia32KernelComboBox" };
			// With no default IA32 kernel, a blank, selected item takes position 0.
			if (string.IsNullOrEmpty(serverInfo.DefaultKernel_IA32)) {
				logger.WarnFormat("{0}.CreateKernelComboBox : Default IA32 Kernel ID is empty.", this.GetType().Name);
				// add nothing item
				ia32ComboBox.Add(new SSCMenuItem() { name = string.Empty, action = string.Empty, id = "ia32_empty", selected = true });
				ia32Count++;
			}
			SSCMenu ipfComboBox = new SSCMenu() { id = "ipfKernelComboBox" };
			// For IPF only a position is reserved here; the blank item is inserted at index 0
			// later, and only when an IPF kernel is listed.
			if (string.IsNullOrEmpty(serverInfo.DefaultKernel_IPF)) {
				ipfCount++;
			}

			IList<IKernelInfo> kernelList = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetKernelInfoList();

			if (kernelList != null && kernelList.Count > 0) {
				// add deleted IA32 Kernel because this kernel is not in the kernelList and current config has selected it.
				if (!string.IsNullOrEmpty(serverInfo.DefaultKernel_IA32) || !string.IsNullOrEmpty(serverInfo.DefaultKernel_IPF)) {
					List<IKernelInfo> querykl = new List<IKernelInfo>(kernelList);
					if (!string.IsNullOrEmpty(serverInfo.DefaultKernel_IA32)) {
						// A match needs both the architecture, compared case-insensitively, and
						// the exact kernel ID.
						if (querykl.Find(k => ((k.Architecture.ToLower().Equals("ia32")) && (k.KernelID == serverInfo.DefaultKernel_IA32))) == null) {
							logger.WarnFormat("{0}.CreateKernelComboBox : Default IA32 Kernel ID({1}) has already been deleted.", this.GetType().Name, serverInfo.DefaultKernel_IA32);
							{
								// ここで生成されるアイテムは"windows"以下などの機能では用いられない(追加されるだけ)ので現状のままでいいはず
								ia32ComboBox.Add(CreateKernelIDMenuItem(new KernelInfo("ia32", serverInfo.DefaultKernel_IA32), serverInfo.DefaultKernel_IA32)); 
							}
							ia32Count++;
							// Tells the browser which IA32 entry names a kernel that is no longer
							// listed.
							dataSerializer.Add("deletedDefaultIA32KernelID", serverInfo.DefaultKernel_IA32);
						}
					}

					if (!string.IsNullOrEmpty(serverInfo.DefaultKernel_IPF)) {
						// The missing IPF default is only remembered here and its position
						// reserved; the item itself is inserted at index 0 further down.
						if (querykl.Find(k => ((k.Architecture.ToLower().Equals("ipf")) && (k.KernelID == serverInfo.DefaultKernel_IPF))) == null) {
							ipfCount++;
							deletedIPFKernelID = serverInfo.DefaultKernel_IPF;
						}

					}
				}

				// Example: no IA32 default, then kernel A with two display names and kernel B. The
				// blank item is at 0, A at 1 (ia32_index 1), its names at 2 and 3 with action
				// "KernelDispName_1", and B at 4.
				foreach (IKernelInfo kernel in kernelList) {
					int ia32_index = 0;	//"--index;listKernelID" , The "--" depends on AP.
					int ipf_index = 0;	//"--index;listKernelID" , The "--" depends on AP.

					if ("ia32".Equals(kernel.Architecture.ToLower())) {
						ia32ComboBox.Add(CreateKernelIDMenuItem(kernel, serverInfo.DefaultKernel_IA32));

						ia32_index = ia32Count;
						ia32Count++;
						if (kernel.DispNames != null) {
							foreach (string dispname in kernel.DispNames) {
								ia32ComboBox.Add(CreateDisplayNameMenuItem(dispname, ia32_index));
								ia32Count++;
							}
						}
					} else if ("ipf".Equals(kernel.Architecture.ToLower())) {
						isShowIPFKernel = true;
						ipfComboBox.Add(CreateKernelIDMenuItem(kernel, serverInfo.DefaultKernel_IPF));

						ipf_index = ipfCount;
						ipfCount++;
						if (kernel.DispNames != null) {
							foreach (string dispname in kernel.DispNames) {
								ipfComboBox.Add(CreateDisplayNameMenuItem(dispname, ipf_index));
								ipfCount++;
							}
						}
					}
				}
			} else {
				logger.WarnFormat("{0}.CreateKernelComboBox : kernelList is empty.", this.GetType().Name);
				// With no kernel list, a set IA32 default is still shown as missing, but nothing
				// is added for IPF.
				if (!string.IsNullOrEmpty(serverInfo.DefaultKernel_IA32)) {
					logger.WarnFormat("{0}.CreateKernelComboBox : Default IA32 Kernel ID({1}) has already been deleted.", this.GetType().Name, serverInfo.DefaultKernel_IA32);
					ia32ComboBox.Add(CreateKernelIDMenuItem(new KernelInfo("ia32", serverInfo.DefaultKernel_IA32), serverInfo.DefaultKernel_IA32));
					dataSerializer.Add("deletedDefaultIA32KernelID", serverInfo.DefaultKernel_IA32);
				}
			}

			// The IPF selector's flag is added only when at least one IPF kernel is listed;
			// otherwise the key is absent from the JSON.
			if (isShowIPFKernel) {
				logger.InfoFormat("{0}.CreateKernelComboBox : IPF Kernel List is shown.", this.GetType().Name);
				// At most one of the two inserts applies, because a missing default ID is never
				// empty; the item inserted takes position 0, which was reserved for it.
				if (string.IsNullOrEmpty(serverInfo.DefaultKernel_IPF)) {
					logger.WarnFormat("{0}.CreateKernelComboBox : Default IPF Kernel ID is empty.", this.GetType().Name);
					// add nothing item
					ipfComboBox.Insert(new SSCMenuItem() { name = string.Empty, action = string.Empty, id = "ipf_empty", selected = true }, 0);
				}
				if (!string.IsNullOrEmpty(deletedIPFKernelID)) {
					logger.WarnFormat("{0}.CreateKernelComboBox : Default IPF Kernel ID({1}) has already been deleted.", this.GetType().Name, serverInfo.DefaultKernel_IPF);
					ipfComboBox.Insert(CreateKernelIDMenuItem(new KernelInfo("ipf", serverInfo.DefaultKernel_IPF), serverInfo.DefaultKernel_IPF), 0);
					dataSerializer.Add("deletedDefaultIPFKernelID", serverInfo.DefaultKernel_IPF);
				}
				dataSerializer.Add("showIPFKernelComboBox", isShowIPFKernel);
			}

			dataSerializer.Add("IA32KernelComboBox", ia32ComboBox);
			dataSerializer.Add("IPFKernelComboBox", ipfComboBox);
		}
		/// <summary>
		/// The label is the lowercased architecture joined directly to the ID, and the item is
		/// selected when its ID equals the stored default. A null kernel yields an item with no
		/// fields set.
		/// </summary>
		private SSCMenuItem CreateKernelIDMenuItem(IKernelInfo kernel, string defaultKernelID) {
			SSCMenuItem item = new SSCMenuItem();
			if (kernel != null) {
				item.name = string.Format("{0}{1}", kernel.Architecture.ToLower(), kernel.KernelID);
				item.action = kernel.KernelID;
				item.id = kernel.KernelID;
				item.selected = (kernel.KernelID == defaultKernelID);
			}

			return item;
		}

		/// <summary>
		/// Display names are indented by five spaces and disabled so they can't be chosen; the
		/// action ties each one to its kernel item's position.
		/// </summary>
		private SSCMenuItem CreateDisplayNameMenuItem(string displayName, int index) {
			return new SSCMenuItem() {
				name = string.Format("     {0}", displayName),
				action = string.Format("KernelDispName_{0}", index),
				disableItem = true
			};
		}

		/// <summary>
		/// The action values are the OS type strings stored in AutoOsDeployment.OSType; one item is
		/// selected when selectedOSID equals its value.
		/// </summary>
		private SSCMenu CreateOSTypeCombBox(string id, string selectedOSID)
		{
			logger.DebugFormat("Enter : {0}.CreateOSTypeCombBox", this.GetType().Name);
			SSCMenu sMenu = new SSCMenu() { id = id, name = id}; // dpm-jsでの名前でもある
			sMenu.Add(new SSCMenuItem() { id = "OS_Type_win7", name = "Windows 7", enable = true, action = "win7", selected = ("win7" == selectedOSID) });
			sMenu.Add(new SSCMenuItem() { id = "OS_Type_win8", name = "Windows 8", enable = true, action = "win8", selected = ("win8" == selectedOSID) });
			sMenu.Add(new SSCMenuItem() { id = "OS_Type_win10", name = "Windows 10 or later", enable = true, action = "win10", selected = ("win10" == selectedOSID) });
			sMenu.Add(new SSCMenuItem() { id = "OS_Type_2012", name = "Windows Server 2012", enable = true, action = "2012", selected = ("2012" == selectedOSID) });
			sMenu.Add(new SSCMenuItem() { id = "OS_Type_2012r2", name = "Windows Server 2012 R2 or later", enable = true, action = "2012r2", selected = ("2012r2" == selectedOSID) });
			logger.DebugFormat("Exit : {0}.CreateOSTypeCombBox", this.GetType().Name);
			return sMenu;
		}
		#region Check Folder
		/// <summary>
		/// チェックフォルダ。
		/// </summary>
		private void CheckFolder() {
			// Runs the same nesting checks as Execute on the posted "backupfolder" and
			// "imagefolder", also comparing against the stored image folder.
			logger.DebugFormat("Enter : {0}.CheckFolder", this.GetType().Name);

			IDpmServerInfo serverInfo =  detailSetInfo.ServerInfo;
			string originalImageFolder = serverInfo.PHOFolderPath;
			string backupFolder = this.Request["backupfolder"];
			string imageFolder = this.Request["imagefolder"];
			GetFormatFolders(ref backupFolder, ref originalImageFolder, ref imageFolder);

			// The backup folder may not lie under the stored or the new image folder, and the new
			// image folder may not lie under the stored one; equal paths pass, since IsSubFolder
			// is false for them.
			if (IsSubFolder(backupFolder, originalImageFolder)) {
				throw new OperationException((string)GetLocalResourceObject("Msg_Error_ImageSubFolder"));
			}
			if (IsSubFolder(backupFolder, imageFolder)) {
				throw new OperationException((string)GetLocalResourceObject("Msg_Error_ImageSubFolder"));
			}
			if (IsSubFolder(imageFolder, originalImageFolder)) {
				throw new OperationException((string)GetLocalResourceObject("Msg_Error_OriginalSubFolder"));
			}
			
			// Stays false for an empty path and when the existence check throws; the error is
			// logged with the raw posted value.
			bool existBackupFolder = false;
			if (!string.IsNullOrEmpty(backupFolder)) {
				try {
					existBackupFolder = System.IO.Directory.Exists(backupFolder);
				} catch (Exception ex) {
					logger.ErrorFormat("Failed to check whether backup folder exist. Folder : {0}, Exception: \n{1}",
						this.Request["backupfolder"], ex);
				}
			}
			dataSerializer.Add("existbackupfolder", existBackupFolder);
			Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
			logger.DebugFormat("Exit  : {0}.CheckFolder", this.GetType().Name);
		}
		#endregion
		/// <summary>
		/// 実行処理。
		/// </summary>
		private void Execute() {
			logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

			IDpmServerInfo serverInfo =  detailSetInfo.ServerInfo;
			string originalImageFolder = serverInfo.PHOFolderPath;
			string backupFolder = this.Request["sharefolderBK"];
			string imageFolder = this.Request["sharefolderPHO"];
			GetFormatFolders(ref backupFolder, ref originalImageFolder, ref imageFolder);

			// All three checks run before any field is assigned, so a rejected folder leaves the
			// settings unchanged.
			if (IsSubFolder(backupFolder, originalImageFolder)) {
				throw new OperationException((string)GetLocalResourceObject("Msg_Error_ImageSubFolder"));
			}
			if (IsSubFolder(backupFolder, imageFolder)) {
				throw new OperationException((string)GetLocalResourceObject("Msg_Error_ImageSubFolder"));
			}
			if (IsSubFolder(imageFolder, originalImageFolder)) {
				throw new OperationException((string)GetLocalResourceObject("Msg_Error_OriginalSubFolder"));
			}

			// FormatPath added a trailing backslash for the comparisons; it is trimmed again
			// before storing, so "C:\img\" is saved as "C:\img".
			serverInfo.BKFolderPath = backupFolder;
			serverInfo.PHOFolderPath = imageFolder;
			if (serverInfo.BKFolderPath.EndsWith("\\")) {
				serverInfo.BKFolderPath = serverInfo.BKFolderPath.Substring(0, serverInfo.BKFolderPath.Length - 1);
			}
			if (serverInfo.PHOFolderPath.EndsWith("\\")) {
				serverInfo.PHOFolderPath = serverInfo.PHOFolderPath.Substring(0, serverInfo.PHOFolderPath.Length - 1);
			}
			// A checkbox counts only when its value equals the expected string; an absent checkbox
			// turns the option off.
			serverInfo.IPAddressSelect = this.Request["ipAddressCombBox"];
			if (this.Request["clientservicecheckbox"] == "useclientservice") {
				serverInfo.OperateWithClientService = true;
			} else {
				serverInfo.OperateWithClientService = false;
			}
			if (this.Request["upgradeclientservicecheckbox"] == "useupgrade") {
				serverInfo.AutoUpgrade = true;
			} else {
				serverInfo.AutoUpgrade = false;
			}
			// The license count is read from the form only on the enterprise edition; otherwise
			// the stored value stays.
			if(ProductManager.Instance.ManifestInfo.IsEnterpriseEdtion()){
				serverInfo.LicenseCount = Convert.ToInt32(this.Request["licensecount"]);
			}

			// An empty selection, such as the blank item, leaves the stored default kernel
			// unchanged.
			if (!string.IsNullOrEmpty(this.Request["ia32KernelComboBox"])) {
				serverInfo.DefaultKernel_IA32 = this.Request["ia32KernelComboBox"];
			}
			if (!string.IsNullOrEmpty(this.Request["ipfKernelComboBox"])) {
				serverInfo.DefaultKernel_IPF = this.Request["ipfKernelComboBox"];
			}

			ScenarioTimeout scenarioTimeout = detailSetInfo.ScenarioTimeout;
			// Convert.ToInt32 turns a missing field into 0 and throws FormatException for empty or
			// non-numeric text.
			scenarioTimeout.HW = Convert.ToInt32(this.Request["hardwareset"]);
			scenarioTimeout.InstallLinux = Convert.ToInt32(this.Request["linuxinstall"]);
			if (this.Request["ErrorStopReboot"] == "1") {
				scenarioTimeout.ErrorStop = true;
			} else {
				scenarioTimeout.ErrorStop = false;
			}
			detailSetInfo.ScenarioTimeout = scenarioTimeout;

			WakeOnLanInfo wolInfo = detailSetInfo.WakeOnLanInfo;
			wolInfo.MagicPacket = Convert.ToInt32(this.Request["remotepoweroninterval"]);
			wolInfo.WakeOnLan = Convert.ToInt32(this.Request["remotepowerontimeout"]);
			wolInfo.ExecCount = Convert.ToInt32(this.Request["execcount"]);
			detailSetInfo.WakeOnLanInfo = wolInfo;

			// bool.Parse throws when "selectdhcp" is missing or not a boolean; DHCPServerless is
			// its inverse, and Place changes only when a DHCP server is selected.
			detailSetInfo.DHCPServerless = !bool.Parse(this.Request["selectdhcp"]);
			if (bool.Parse(this.Request["selectdhcp"])) {
				detailSetInfo.Place = (DHCPPlaceKind)CommonUtility.ConvertStringToEnum(typeof(DHCPPlaceKind), this.Request["selectdhcptype"]);
			}


			var dep = detailSetInfo.AutoOsDeployment;
			// With deployment disabled, only Enable, the deployment user password, protocol and
			// port are updated; the other deployment fields keep their stored values.
			dep.Enable = bool.Parse(this.Request["selectautoosdep"]);
			if (dep.Enable)
			{
				// The "5" and "60" defaults apply only when the field is absent.
				dep.ConcurrencyNumbers = Convert.ToInt32(this.Request["concurrencynumber"] ?? "5");
				dep.WaitingTimeout     = Convert.ToInt32(this.Request["deploywaitingtimeout"] ?? "60"); // 単位 分
				dep.GroupName          = this.Request["deploygroupname"];
				dep.ScenarioName       = this.Request["deployscenarioname"];
				dep.OSType             = this.Request["OsTypeCombBox"];

				var password = this.Request["ospassword"] ?? string.Empty;	// バイナリセーフ対策必要ないです
				if (password != dep.OSPassword.Pw)
				{
					dep.OSPassword = Encoding(password);
				}
				// Windows line breaks become "\n" before splitting, and blank lines are dropped,
				// so "A\r\n\r\nB" becomes ["A", "B"].
				dep.ModelNamePattern = string.IsNullOrWhiteSpace(this.Request["modelnames"])
					? new List<string>()
					: this.Request["modelnames"].Replace("\r\n", "\n").Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
			}
			{
				// The built-in account's current password is compared with the decoded stored copy
				// and re-encoded only when they differ; a stored copy that is missing or fails to
				// decode gives null, so it is replaced whenever the account has a password.
				var authOperation = DpmAPIManager.GetAPI(Session.SessionID).Auth;
				var username = authOperation.GetBuiltinUserName();
				var password = authOperation.GetAccount(username).Password;
				if (password != Dencoding(dep.DeploymentUserPassword))
				{
					dep.DeploymentUserPassword = Encoding(password);
				}
			}
			var req = this.Request;
			// The request indexer also searches server variables, so these normally come from the
			// current connection: "on" in any case gives 1, anything else 0, and a missing port
			// gives 80.
			dep.Protocol = "on".Equals(req["HTTPS"], StringComparison.CurrentCultureIgnoreCase)
				? 1
				: 0;
			dep.Port = Convert.ToInt32(req["SERVER_PORT"] ?? "80");

			// Compared before dep is assigned back, so the flag tells whether the edited values
			// differ from what AutoOsDeployment returns at this point.
			dataSerializer.Add("IsAutoOSDeployChanged", false == dep.Equals(detailSetInfo.AutoOsDeployment));

			Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
			detailSetInfo.AutoOsDeployment = dep;

			// The settings are saved by assigning the whole DetailSet through the session's API.
			DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DetailSet = detailSetInfo;

			logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
		}

		/// <summary>
		/// フォルダパスの末尾に"\"がない場合、追加します。
		/// </summary>
		private void FormatPath(ref string path) {
			// Null or empty paths are left as they are. Slashes become backslashes and one
			// trailing backslash is ensured, so "C:/img" becomes "C:\img\".
			if (!string.IsNullOrEmpty(path)) {
				path = path.Replace('/', '\\');
				if (!path.EndsWith("\\")) {
					path = path + "\\";
				}
			}
		}

		/// <summary>
		/// パス比較
		/// X:\test\     X:\test\sub\    → true
		/// X:\test\     X:\test\        → false
		/// X:\test\     X:\t\sub\       → false
		/// X:\test\     Y:\test\sub\    → false
		/// </summary>
		/// <param name="path"></param>
		/// <param name="parentPath"></param>
		/// <returns></returns>
		private bool IsSubFolder(string path, string parentPath) {
			// Because FormatPath ends every path with a backslash, this tests whole folders:
			// "X:\test2\" does not start with "X:\test\". The length test after removing
			// parentPath rejects equal paths.
			bool result = false;
			if (!(string.IsNullOrEmpty(path) || string.IsNullOrEmpty(parentPath)) &&
				(path.IndexOf(parentPath, StringComparison.OrdinalIgnoreCase) == 0) &&
				(path.ToLower().Replace(parentPath.ToLower(), "").Length > 0))
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// 絶対パスとその末尾にマウントされたフォルダが同一物理フォルダを指している場合に、正規化されたパスに変換する
		/// A path that is not absolute on this host (a drive path of the manager on Linux) is kept as given.
		/// </summary>
		private void GetFormatFolders(ref string backupFolder, ref string originalImageFolder, ref string imageFolder) {
			// Each of the three paths gets the same handling. A rooted path is replaced by
			// DirectoryInfo.FullName, which resolves segments such as "..", so "C:\a\..\img"
			// becomes "C:\img". If that fails, the value is logged and kept as given. FormatPath
			// runs in finally, so the path is formatted either way; null or empty paths are
			// skipped.
			if (!string.IsNullOrEmpty(backupFolder)) {
				try {
					try {
						DirectoryInfo dir = new DirectoryInfo(backupFolder);
						backupFolder = Path.IsPathRooted(backupFolder) ? dir.FullName : backupFolder;
					} catch (Exception ex) {
						logger.WarnFormat("{0}.Execute : failed to get BKFolderPath({1}).\n{2}", this.GetType().Name, backupFolder, ex);
					}
				} finally {
					FormatPath(ref backupFolder);
				}
			}
			if (!string.IsNullOrEmpty(originalImageFolder)) {
				try {
					try {
						DirectoryInfo dir = new DirectoryInfo(originalImageFolder);
						originalImageFolder = Path.IsPathRooted(originalImageFolder) ? dir.FullName : originalImageFolder;
					} catch (Exception ex) {
						logger.WarnFormat("{0}.Execute : failed to get original PHOFolderPath({1}).\n{2}", this.GetType().Name, originalImageFolder, ex);
					}
				} finally {
					FormatPath(ref originalImageFolder);
				}
			}
			if (!string.IsNullOrEmpty(imageFolder)) {
				try {
					try {
						DirectoryInfo dir = new DirectoryInfo(imageFolder);
						imageFolder = Path.IsPathRooted(imageFolder) ? dir.FullName : imageFolder;
					} catch (Exception ex) {
						logger.WarnFormat("{0}.Execute : failed to get PHOFolderPath({1}).\n{2}", this.GetType().Name, imageFolder, ex);
					}
				} finally {
					FormatPath(ref imageFolder);
				}
			}
		}
		/// <summary>
		/// The encoder's second and first result elements are passed to PasswordStruct in that
		/// order; any encoding failure becomes an InternalOperationException carrying the localized
		/// message and the cause's text.
		/// </summary>
		private PasswordStruct Encoding(string str)
		{
			try
			{
				var result = StringEncoder.DifficultToRead.StringEncoding(str);
				return new PasswordStruct(result[1], result[0]);
			}
			catch (Exception e){
				throw new InternalOperationException(string.Format("{0}{1}{2}", GetLocalResourceObject("Msg_Error_EncodingPassword"), Environment.NewLine, e.Message));
			}
		}
		/// <summary>
		/// Returns null for a missing or blank Pw and, after logging a warning, for any decoding
		/// failure, so callers can't tell these cases apart.
		/// </summary>
		private string Dencoding(PasswordStruct code)
		{
			try
			{
				if (code == null || string.IsNullOrWhiteSpace(code.Pw)) return null;
				return StringEncoder.DifficultToRead.StringDecoding(code.Pw, code.Salt);
			}
			catch (Exception e){
				logger.WarnFormat("{0}.Execute : {1}", this.GetType().Name, string.Format("{0}{1}{2}", GetLocalResourceObject("Msg_Error_DencodingPassword"), Environment.NewLine, e.Message));
			}
			return null;
		}
		#endregion Private methods.
	}
}
