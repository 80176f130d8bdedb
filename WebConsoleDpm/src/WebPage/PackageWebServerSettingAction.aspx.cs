/*
 * Serves the package web server add and edit screen, picking a path from the action request
 * parameter. The add and edit paths read the download setting from the session's DPM API and write
 * one JSON object that describes the form. The two submit paths build a PackageServer from the
 * posted fields, merge it into the setting's server list and assign the setting back, without
 * writing a response body. Each path adds distinct keys to dataSerializer, because Hashtable.Add
 * throws on a repeated key. GetPackeServerByID and CheckRepeatID both match server IDs without
 * regard to letter case.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using log4net;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Manager_Action_PackageWebServerSettingAction : Util.SSCPage
    {
        /// <summary>
        /// Default port sent to the add form as text; submitted servers never use it, since their
        /// port always comes from the posted Port field.
        /// </summary>
        private readonly string PORT = "80";

        private static ILog logger = Caltetix.Dpm.DpmLog.WebConsole;

        /// <summary>
        /// Holds the key/value pairs that Initialize and EditPackageWebServer serialize to JSON;
        /// ASP.NET creates a page instance for each request, so it starts empty on every path.
        /// </summary>
        private Hashtable dataSerializer = new Hashtable();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            WebConsole.Dpm.Util.DPMUtility.DumpHttpReuest(this.Request, logger);
            
            string action = Request["action"];

            switch (action)
            {
                case "add":
                    Initialize();
                    break;

                case "submit_add":
                case "submit_edit":
                    Execute(action);
                    break;

                case "edit":
                    EditPackageWebServer();
                    break;

                // A missing or unknown action only logs a warning and writes no response body.
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            logger.InfoFormat("Exit  : {0}.Page_Load", this.GetType().Name);
        }

        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

            Caltetix.Dpm.Model.DownloadSettingInfo setting = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;

            string addText = Resources.Message.DPM.Global.Title_AddPackageWebServer;
            string settingText = Resources.Message.DPM.Global.Title_DownLoadSetting;
            string settingURL = Util.DPMUtility.GetOpenSettingViewUrl(
                    "Resource/Manager/DownloadSetting.aspx"
                    , "Resource/Manager/Action/DownloadSettingAction.aspx"
                    , Request["id"]
                    , "show");

            this.dataSerializer.Add("nodepath", WebConsole.Dpm.Util.DPMUtility.GetNodepath(Request["id"], settingText, settingURL, addText, "javascript:return void(0);"));
            this.dataSerializer.Add("Actiontype", "add");
            this.dataSerializer.Add("DefaultPort", this.PORT);
            this.dataSerializer.Add("UsedServerID", setting.UsedServerId);

            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(this.dataSerializer));

            logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
        }

        private void Execute(string action)
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

            Caltetix.Dpm.Model.DownloadSettingInfo setting = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;
            // Starts from the stored entry with the same ID, ignoring case, or from a new
            // PackageServer when none exists. On edit, fields not overwritten below, such as the
            // credentials, therefore keep their stored values.
            Caltetix.Dpm.Model.PackageServer server = this.GetPackeServerByID(Request["ServerID"]);
            server.ServerID = Request["ServerID"];
            server.ServerURL = Request["ServerURL"];
            // Convert.ToInt32 returns 0 for a missing Port field and throws FormatException for
            // non-numeric text.
            server.Port = Convert.ToInt32(Request["Port"]);

            // Credentials are always taken from the form on add. On edit they are taken only when
            // enableAutorizeCheck is 1; otherwise the stored Authorize, User and Password stay as
            // found.
            if (action.Equals("submit_add") || Request["enableAutorizeCheck"] == "1")
            {
                if (Request["UserAuthorize-checkBox"] == "1")
                {
                    server.Authorize = true;
                    server.User = Request["UserName"];
                    server.Password = Request["Password"];
                }
                else
                {
                    server.Authorize = false;
                    server.User = string.Empty;
                    server.Password = string.Empty;
                }
            }

            if (Request["proxyUse-checkBox"] == "1")
            {
                server.UseProxy = true;
            }
            else
            {
                server.UseProxy = false;
            }

            if (Request["autodownloadobject-checkBox"] == "1")
            {
                server.AutoDownload = true;
            }
            else
            {
                server.AutoDownload = false;
            }

            // Copies the stored array into a new list, so nothing in setting changes until
            // PackageServerList is reassigned at the end.
            List<Caltetix.Dpm.Model.PackageServer> servetList = new List<Caltetix.Dpm.Model.PackageServer>();
            servetList.AddRange(setting.PackageServerList);

            switch (action)
            {
                case "submit_add":
                    // An ID that already exists under any letter case is rejected with a localized
                    // error before the list or UsedServerId is touched.
                    if (this.CheckRepeatID(server.ServerID, servetList))
                    {
                        throw new Caltetix.Dpm.InternalOperationException((string)GetLocalResourceObject("Msg_Error_RepeatServerID"));
                    }

                    servetList.Add(server);
                    // Removes the first occurrence of the new ID from the semicolon-terminated
                    // UsedServerId list. Matching uses lower-cased copies, but the cut is made in
                    // the original string, so other entries keep their case.
                    string UsedServerID = setting.UsedServerId.ToLower();
                    string strServerID = server.ServerID.ToLower();
                    int index = UsedServerID.IndexOf(strServerID + ";");
                    if (index == 0)
                    {
                        setting.UsedServerId = setting.UsedServerId.Substring(strServerID.Length + 1);

                    }
                    else
                    {
                        // Example: UsedServerId "A;b;C;" with new ID "B". "b;" is found at index
                        // 2, not 0, so this search runs and finds ";b;" at index 1. The result is
                        // Substring(0, 2) "A;" plus Substring(4) "C;", giving "A;C;". An ID at the
                        // very start, as in "b;C;", is found at index 0 instead and leaves "C;".
                        index = UsedServerID.IndexOf(";" + strServerID + ";");
                        if (index > 0)
                        {
                            setting.UsedServerId = setting.UsedServerId.Substring(0, index + 1)
                                                        + setting.UsedServerId.Substring(index + strServerID.Length + 2);

                        }
                    }
                    break;

                case "submit_edit":
                    // On edit the ID must already exist; otherwise a localized not-exist error
                    // naming the ID is thrown.
                    if (this.CheckRepeatID(server.ServerID, servetList))
                    {
                        foreach (Caltetix.Dpm.Model.PackageServer ps in servetList)
                        {
                            if (server.ServerID == ps.ServerID)
                            {
                                // Carries over the stored download result and time, which the form
                                // does not post, then swaps in the new entry, which moves it to
                                // the end of the list.
                                server.LastDownloadResult = ps.LastDownloadResult;
                                server.LastDownloadTime = ps.LastDownloadTime;
                                servetList.Remove(ps);
                                servetList.Add(server);
                                // Leaving the loop right after Remove and Add is required, because
                                // continuing to enumerate a List that has changed throws
                                // InvalidOperationException.
                                break;
                            }
                        }
                    }
                    else
                    {
                        throw new Caltetix.Dpm.InternalOperationException(string.Format((string)GetLocalResourceObject("Msg_PackageWebServerNotExist"), server.ServerID));
                    }

                    break;
            }

            // The change takes effect only when the setting is assigned back through
            // DownloadOption; the submit paths write no response body.
            setting.PackageServerList = servetList.ToArray();
            Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption = setting;

            logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
        }

        /// <summary>
        /// Returns true when any server's ID equals ServerID once both are lower-cased; an empty
        /// list gives false.
        /// </summary>
        private bool CheckRepeatID(string ServerID, List<Caltetix.Dpm.Model.PackageServer> serverList)
        {
            bool result = false;

            foreach (Caltetix.Dpm.Model.PackageServer ps in serverList)
            {
                if (ps.ServerID.ToLower() == ServerID.ToLower())
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        private void EditPackageWebServer()
        {
            logger.DebugFormat("Enter : {0}.EditPackageWebServer", this.GetType().Name);

            string nodeText = string.Empty;

            // Actiontype echoes the request action, which is always edit on this path.
            this.dataSerializer.Add("Actiontype", Request["action"]);

            // ServerName carries the server ID: it is both the node path label and, below, the
            // lookup key.
            nodeText = Request["ServerName"];

            string settingText = Resources.Message.DPM.Global.Title_DownLoadSetting;
            string settingURL = Util.DPMUtility.GetOpenSettingViewUrl(
                    "Resource/Manager/DownloadSetting.aspx"
                    , "Resource/Manager/Action/DownloadSettingAction.aspx"
                    , Request["id"]
                    , "show");

            this.dataSerializer.Add("nodepath", WebConsole.Dpm.Util.DPMUtility.GetNodepath(Request["id"], settingText, settingURL, nodeText, "javascript:return void(0);"));

            Caltetix.Dpm.Model.DownloadSettingInfo setting = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;

            this.dataSerializer.Add("UsedServerID", setting.UsedServerId);

            string serverID = Request["ServerName"];
            List<Caltetix.Dpm.Model.PackageServer> servetList = new List<Caltetix.Dpm.Model.PackageServer>();
            servetList.AddRange(setting.PackageServerList);

            // An unknown ID throws a localized error. A known ID writes the JSON once, from the
            // first entry whose ID matches ignoring case.
            if (this.CheckRepeatID(serverID, servetList))
            {
                foreach (Caltetix.Dpm.Model.PackageServer ps in setting.PackageServerList)
                {
                    if (ps.ServerID.ToLower() == serverID.ToLower())
                    {
                        this.dataSerializer.Add("ServerURL", ps.ServerURL);
                        this.dataSerializer.Add("ServerPort", ps.Port);
                        this.dataSerializer.Add("ServerID", ps.ServerID);
                        this.dataSerializer.Add("UseProxy", ps.UseProxy);
                        this.dataSerializer.Add("AutoDownload", ps.AutoDownload);
                        this.dataSerializer.Add("UserAuthorize", ps.Authorize);
                        this.dataSerializer.Add("User", ps.User);

                        string value = string.Empty;

                        // The stored password is never sent: an authorized server gets the mask
                        // text, and a server without authorization gets an empty string.
                        if (ps.Authorize)
                        {
                            value = Resources.Messages.Text_PWD_Mask;
                        }

                        this.dataSerializer.Add("Password", value);

                        Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(this.dataSerializer));
                        break;
                    }
                }
            }
            else
            {
                throw new Caltetix.Dpm.InternalOperationException(string.Format((string)GetLocalResourceObject("Msg_PackageWebServerNotExist"), serverID));
            }

            logger.DebugFormat("Exit  : {0}.EditPackageWebServer", this.GetType().Name);
        }

        /// <summary>
        /// Returns the last entry whose ID matches ignoring case, because the loop does not stop at
        /// the first match, or a new PackageServer when none matches.
        /// </summary>
        private Caltetix.Dpm.Model.PackageServer GetPackeServerByID(string id)
        {
            Caltetix.Dpm.Model.PackageServer ps = new Caltetix.Dpm.Model.PackageServer();

            Caltetix.Dpm.Model.DownloadSettingInfo setting = Caltetix.Dpm.DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;

            foreach (Caltetix.Dpm.Model.PackageServer ps1 in setting.PackageServerList)
            {
                if (ps1.ServerID.ToLower() == id.ToLower())
                {
                    ps = ps1;
                }
            }

            return ps;
        }
    }
}
