/*
 * Serves the detail view of one package web server taken from the session's download settings.
 * "show" is answered with JSON, while "delete" writes no response. Initialize finds the server
 * whose ServerID equals the ServerName request value. It then writes a two-level breadcrumb, the
 * default port, UsedServerId, a key-value table built by the nested BaseInfoTableModel, and two
 * license-based menus. DeleteServer removes entries by that same ID and records it in
 * UsedServerId.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using WebConsole.Dpm.Util;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using log4net;

namespace WebConsole.Dpm.WebPage
{
	public partial class Resource_Manager_Action_PackageWebServerDetailAction : SSCPage
	{
		private static ILog logger = DpmLog.WebConsole;
		/// <summary>
		/// Sent to the client as the text value DefaultPort.
		/// </summary>
		private readonly string PORT = "80"; 

		private Hashtable dataSerializer = new Hashtable();

		protected void Page_Load(object sender, EventArgs e)
		{
			logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name );
			switch (Request["action"])
			{
				case "show":
					Initialize();
					break;
				case "delete":
					DeleteServer();
					break;
                default:
					logger.Warn("Request[\"action\"] is error.");				
					break;
			}
			logger.InfoFormat("Exit  : {0}.Page_Load", this.GetType().Name );
		}

		private void Initialize()
		{
			logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

			DownloadSettingInfo dwsetting = DpmAPIManager.GetAPI( Session.SessionID ).DpmSetting.DownloadOption;
			PackageServer server = null;
			string serverName = Request["ServerName"];

			// The first server with a matching ID is used. If none matches, the exception message
			// names the requested server.
			foreach (PackageServer s in dwsetting.PackageServerList)
			{			
				if (  s.ServerID == serverName)
				{
					server = s;
					break;
				}
			}
			if (server == null)
			{
				throw new InternalOperationException(
					string.Format((string)GetLocalResourceObject("Msg_PackageWebServerNotExist"), serverName)
					);
			}

			// パンくずリストを作成する
			string pagename = "<%= PackageWebServerDetailAction.SHOW %>";
			string ttl1 = Resources.Message.DPM.Global.Title_DownLoadSetting;
			// The first breadcrumb level links to the download settings view opened with "show".
			// The second level shows the server name with a link that does nothing.
			string url1 = DPMUtility.GetOpenSettingViewUrl("Resource/Manager/DownloadSetting.aspx", "Resource/Manager/Action/DownloadSettingAction.aspx", Request["id"], "show");
			dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"], ttl1, url1, serverName, "javascript:return void(0);"));
			dataSerializer.Add("Actiontype", pagename);
			dataSerializer.Add("DefaultPort", PORT);
			// The string that DeleteServer appends removed IDs to, each followed by ";".
			dataSerializer.Add("UsedServerID",dwsetting.UsedServerId);

			SSCObjectTableView baseinfotableview = InitBaseInfoTable(server);
			dataSerializer.Add("baseinformationtable", baseinfotableview);

			//右クリックメニュー
			const string pageId = "PackageWebServerDetail";
			// Both menus use the same page ID and differ only in group. serverMenu is reassigned
			// only after the first menu is stored, so each key keeps its own menu.
			SSCMenu serverMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", pageId, "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
			dataSerializer.Add("ConfigurationMenu", serverMenu);
			
			serverMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", pageId, "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
			dataSerializer.Add("ResourceMenu", serverMenu);

			Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
			logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
		}	

		/// <summary>
		/// Removes every entry whose ServerID equals ServerName, not just the first. The ID plus
		/// ";" is appended once per removed entry. A name that matches nothing leaves both the list
		/// and UsedServerId unchanged.
		/// </summary>
		private void DeleteServer()
		{
			logger.DebugFormat("Enter : {0}.DeleteServer", this.GetType().Name);			

			DownloadSettingInfo dwsetting = DpmAPIManager.GetAPI( Session.SessionID ).DpmSetting.DownloadOption;
			List<PackageServer> lists = new List<PackageServer>();
			lists.AddRange(dwsetting.PackageServerList);
			string packageserver = Request["ServerName"];

			// Removing at i moves the next entry into slot i, so the index steps back to examine
			// that entry as well.
			for (int i = 0; i < lists.Count; i++)
			{
				if (packageserver == lists[i].ServerID)
				{
					lists.Remove(lists[i]);
					dwsetting.UsedServerId += packageserver + ";";
					i--;
				}
			}
			dwsetting.PackageServerList = lists.ToArray();
			DpmAPIManager.GetAPI( Session.SessionID ).DpmSetting.DownloadOption = dwsetting;

			logger.DebugFormat("Exit  : {0}.DeleteServer", this.GetType().Name);
		}

		/// <summary>
		/// Wraps the server in a single-object table view, whose rows come from
		/// BaseInfoTableModel.ConvertToRows.
		/// </summary>
		private SSCObjectTableView InitBaseInfoTable(PackageServer packageserver)
		{
			BaseInfoTableModel model = new BaseInfoTableModel();
			model.SetObject(packageserver);
			return new SSCObjectTableView()
			{
				tableModel = model
			};
		}		

		private class BaseInfoTableModel : SSCObjectTableModel 
		{
			public BaseInfoTableModel() : base() { }

			/// <summary>
			/// Turns one PackageServer into seven key-value rows in fixed order: ID, URL, port,
			/// proxy use, auto download, authorization and user name. Null, or any object that is
			/// not a PackageServer, throws ArgumentError. The user name row appears blank when
			/// Authorize is false, so the row count stays the same either way.
			/// </summary>
			public override SSCTableRow[] ConvertToRows(object obj)
			{
				PackageServer s = obj as PackageServer;
				if (s == null)
				{
					throw InternalOperationException.ArgumentError;
				}

				List<SSCTableRow> rows = new List<SSCTableRow>();
				//ＩＤ
				rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ServerID, s.ServerID));
				//アドレス
				rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Address, s.ServerURL));
				//ポート
				rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Port, s.Port.ToString()));
				//プロキシの使用状態
				if (s.UseProxy)
				{
					rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UseProxy, Resources.Messages.Text_Yes));
				}
				else
				{
					rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UseProxy, Resources.Messages.Text_NO));
				}
				//アクセス状態
				if (s.AutoDownload)
				{
					rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_AutoDownloadObject, Resources.Messages.Text_Yes));
				}
				else
				{
					rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_AutoDownloadObject, Resources.Messages.Text_NO));
				}
				//プロキシの認証
				if (s.Authorize)
				{
					rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UserAuthorize, Resources.Messages.Text_Used));
				}
				else
				{
					rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UserAuthorize, Resources.Messages.Text_Unused));
				}
				//ユーザ名
				if (s.Authorize)
				{
					rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UserName, s.User));
				}
				else
				{
					rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UserName, ""));
				}
				return rows.ToArray();
			}
		}
	}
}
