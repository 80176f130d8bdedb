/*
 * Serves a package web server's detail page as JSON and deletes package web servers from the
 * session's download settings, choosing the path from the "action" request value. For "show", the
 * server whose ServerID equals "ServerName" is found, and its fields, a breadcrumb, the default
 * port, the removed-ID record and two license-based menus go into one Hashtable, which is written
 * as a single JSON response. For "delete", matching servers are dropped from a copy of the list,
 * each removed ID is appended to UsedServerId, and the whole download option is assigned back;
 * nothing is written to the response.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Caltetix.Dpm;
using log4net;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.Business;
using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Manager_Action_PackageWebServerDetailAction : SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Kept as text, so the JSON carries "80" rather than the number 80.
        /// </summary>
        private readonly string PORT = "80";
        /// <summary>
        /// Holds every value for one response; Hashtable.Add throws on a repeated key, so each key
        /// is added once per request.
        /// </summary>
        private Hashtable dataSerializer = new Hashtable();

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            // A missing or unknown action only logs a warning and leaves the response empty.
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
            logger.InfoFormat("Exit  : {0}.Page_Load", this.GetType().Name);
        }

        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);
            DownloadSettingInfo dinfo = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;
            PackageServer pinfo = null;
            string ServerName = Request["ServerName"];
            // Ordinal string equality is used, so case must match; the first match wins.
            foreach (PackageServer info in dinfo.PackageServerList)
            {
                if (info.ServerID == ServerName)
                {
                    pinfo = info;
                    break;
                }
            }
                // A missing or stale ServerName ends the request with a localized error that
                // includes the name.
                if (pinfo == null)
                {
                    throw new InternalOperationException(string.Format((string)GetLocalResourceObject("Msg_PackageWebServerNotExist"), ServerName));
                }
            string node_text = ServerName;
            string parent_text = Resources.Message.DPM.Global.Title_DownLoadSetting;
            // The breadcrumb's parent entry reopens the download setting view for the same node
            // id; the server's own entry links nowhere.
            string parent_url = DPMUtility.GetOpenSettingViewUrl("Resource/Manager/DownloadSetting.aspx", "Resource/Manager/Action/DownloadSettingAction.aspx", Request["id"], "show");   
            //nodepath start
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"], parent_text, parent_url, node_text, "javascript:return void(0);"));
            //nodepath end
            dataSerializer.Add("Actiontype", "<%= PackageWebServerDetailAction.SHOW %>");
            dataSerializer.Add("DefaultPort", PORT);
            // Gives the browser the IDs removed by earlier deletes, each followed by ";".
            dataSerializer.Add("UsedServerID", dinfo.UsedServerId);
            //Baseinformationtable start
            SSCObjectTableView table = InitBaseInfoTable(pinfo);
            dataSerializer.Add("baseinformationtable", table);
            //Baseinformationtable end
            //menu start
            //Configuration menu start
            SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "PackageWebServerDetail", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ConfigurationMenu", menu);
            //Configuration menu end
            //Resource menu start
            menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "PackageWebServerDetail", "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ResourceMenu", menu);
            //Resource menu end
            //menu end
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(dataSerializer));
            logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
        }

        private void DeleteServer()
        {
            logger.DebugFormat("Enter : {0}.DeleteServer", this.GetType().Name);
            DownloadSettingInfo dinfo = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;
            // Removals work on this new list, so the array held by the setting is unchanged until
            // it is replaced below.
            List<PackageServer> packageServerInfo = new List<PackageServer>();
            packageServerInfo.AddRange(dinfo.PackageServerList);
            string serverName = Request["ServerName"];
            // Removes every entry with the ID, not just the first. Example: IDs [A, B, B, C] and
            // ServerName B: at i=1 B is removed, giving [A, B, C]; i steps back to 0, then 1
            // again, and the second B is removed, giving [A, C] and appending "B;B;".
            for (int i = 0; i < packageServerInfo.Count; i++)
            {
                if (serverName == packageServerInfo[i].ServerID)
                {
                    packageServerInfo.Remove(packageServerInfo[i]);
                    dinfo.UsedServerId += serverName + ";"; 
                    i--;
                }
            }
            // The edits take effect only when the whole download option is assigned back to the
            // session's setting.
            dinfo.PackageServerList = packageServerInfo.ToArray();
            DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption = dinfo;            
            logger.DebugFormat("Exit  : {0}.DeleteServer", this.GetType().Name);
        }

        private SSCObjectTableView InitBaseInfoTable(PackageServer packageserver)
        {
            BaseInfoTableModel model = new BaseInfoTableModel();
            model.SetObject(packageserver);
            return new SSCObjectTableView { tableModel = model };
        }

        /// <summary>
        /// Produces seven key/value rows in a fixed order: ID, address, port, proxy use, auto
        /// download, authorization and user name.
        /// </summary>
        class BaseInfoTableModel : SSCObjectTableModel
        {
            public override SSCTableRow[] ConvertToRows(Object obj)
            {
                PackageServer package = obj as PackageServer;
                // Anything other than a PackageServer, including null, raises the shared argument
                // error.
                if (package == null) { throw InternalOperationException.ArgumentError; }
                List<SSCTableRow> rows = new List<SSCTableRow>();
                rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ServerID, package.ServerID));
                rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Address, package.ServerURL));
                rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Port, package.Port.ToString()));
                if (package.UseProxy){
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UseProxy, Resources.Messages.Text_Yes));
                }
                else{
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UseProxy, Resources.Messages.Text_NO));
                }
                if (package.AutoDownload){
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_AutoDownloadObject, Resources.Messages.Text_Yes));
                }
                else{
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_AutoDownloadObject, Resources.Messages.Text_NO));
                }
                if (package.Authorize)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UserAuthorize , Resources.Messages.Text_Used));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UserAuthorize, Resources.Messages.Text_Unused));
                }
                // The user name is shown only when authorization is on; otherwise the row is kept
                // with an empty value, so the row count never changes.
                if (package.Authorize)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UserName, package.User));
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
