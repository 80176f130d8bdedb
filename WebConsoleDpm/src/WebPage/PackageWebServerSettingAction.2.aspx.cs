/*
 * Handles the add and edit form for package web servers kept in the session's download settings.
 * "add" and "edit" answer with JSON for filling the form. "submit_add" and "submit_edit" build a
 * PackageServer from the posted fields, merge it into a new list built from the stored servers,
 * and assign the list and the whole DownloadSettingInfo back to DownloadOption. Duplicate checks
 * compare server IDs without regard to case. Adding a server also removes its ID from the
 * semicolon-separated UsedServerId text.
 */
using Spring.Web.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using WebConsole.Base.Control;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using TableView = WebConsole.Common.Serialize.SSCTableView;
using log4net;
using WebConsole.Dpm;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Operate PackageServer information.
    /// </summary>
    public partial class Resource_Manager_Action_PackageWebServerSettingAction : SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Default port sent to the form on "add".
        /// </summary>
        private readonly string PORT = "80";
        private Hashtable dataSerializer = new Hashtable();

        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            DPMUtility.DumpHttpReuest(Request, logger);

            string actionName = Request["action"];
            switch (actionName)
            {
                case "add":
                    Initialize();
                    break;
                case "submit_add":
                case "submit_edit":
                    Execute(actionName);
                    break;
                case "edit":
                    EditPackageWebServer();
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            logger.InfoFormat("Exit  : {0}.Page_Load", this.GetType().Name);
        }

        #endregion Page Events

        #region Page Private Method

        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

            DownloadSettingInfo info = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;

            string currentKey = Resources.Message.DPM.Global.Title_AddPackageWebServer;

            string tableViewKey = Resources.Message.DPM.Global.Title_DownLoadSetting;
            // The breadcrumb's parent entry links back to the download settings view with action
            // "show"; the current entry is inert.
            string parentUri = DPMUtility.GetOpenSettingViewUrl("Resource/Manager/DownloadSetting.aspx", "Resource/Manager/Action/DownloadSettingAction.aspx", Request["id"], "show");
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"], tableViewKey, parentUri, currentKey, "javascript:return void(0);"));
            dataSerializer.Add("Actiontype", "add");
            dataSerializer.Add("DefaultPort", PORT);
            // Semicolon-separated ID text; Execute removes the new server's ID from it on
            // submit_add.
            dataSerializer.Add("UsedServerID",info.UsedServerId);
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(dataSerializer));

            logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
        }
        private void Execute(string action)
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

            DownloadSettingInfo info = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;
            // Takes the stored server whose ID matches the posted one (ignoring case), so fields
            // the form does not set keep their values. When nothing matches, as on add, a new
            // PackageServer is used.
            PackageServer packageWebServer = GetPackeServerByID(Request["ServerID"]);

            packageWebServer.ServerID = Request["ServerID"];
            packageWebServer.ServerURL = Request["ServerURL"];
            packageWebServer.Port = Convert.ToInt32(Request["Port"]);

            // Authorization fields are always set on add. On edit they change only when
            // "enableAutorizeCheck" is "1"; otherwise Authorize, User and Password stay as found.
            if (action.Equals("submit_add") || Request["enableAutorizeCheck"] == "1")
            {
                if (Request["UserAuthorize-checkBox"] == "1")
                {
                    packageWebServer.Authorize = true;
                    packageWebServer.User = Request["UserName"];
                    packageWebServer.Password = Request["Password"];
                }
                else
                {
                    packageWebServer.Authorize = false;
                    packageWebServer.User = string.Empty;
                    packageWebServer.Password = string.Empty;
                }
            }
            if (Request["proxyUse-checkBox"] == "1")
            {
                packageWebServer.UseProxy = true;
            }
            else
            {
                packageWebServer.UseProxy = false;
            }
            if (Request["autodownloadobject-checkBox"] == "1")
            {
                packageWebServer.AutoDownload = true;
            }
            else
            {
                packageWebServer.AutoDownload = false;
            }

            // The stored array goes into a new List so a server can be added or replaced before
            // the array is rebuilt and reassigned at the end.
            List<PackageServer> packageWebServerList = new List<PackageServer>();
            packageWebServerList.AddRange(info.PackageServerList);
            switch(action)
            {            
                case "submit_add":
                    // The duplicate check ignores case, so "Srv1" is rejected when "srv1" exists.
                    if (CheckRepeatID(packageWebServer.ServerID, packageWebServerList))
                    {
                        throw new Caltetix.Dpm.InternalOperationException((string)GetLocalResourceObject("Msg_Error_RepeatServerID"));
                    }
                    else
                    {
                        packageWebServerList.Add(packageWebServer);
                        // Each ID in UsedServerId is followed by ';'. The lowercased strings are
                        // used only to find the position; the cut is made on the original text, so
                        // other IDs keep their case. With UsedServerId "A;B;C;" and new ID "b",
                        // "b;" is at 2, not 0, so ";b;" is searched and found at 1, giving "A;" +
                        // "C;" = "A;C;". With "B;C;" the head branch gives "C;". An absent ID
                        // leaves the text unchanged.
                        string lower = info.UsedServerId.ToLower();
                        string upper = packageWebServer.ServerID.ToLower();
                        int startindex = lower.IndexOf(upper + ";");
                        if (startindex == 0) //Head
                        {
                            info.UsedServerId = info.UsedServerId.Substring(upper.Length + 1);
                        }
                        else
                        {
                            startindex = lower.IndexOf(";" + upper + ";");
                            if (startindex > 0) //Middle
                            {
                                info.UsedServerId = info.UsedServerId.Substring(0, startindex + 1) +
                                    info.UsedServerId.Substring(startindex + upper.Length + 2);
                            }
                        }
                    }
                    break;
                case "submit_edit":
                    // Edit requires an existing ID. The matching entry's last download result and
                    // time are carried over because nothing in the request sets them. The old
                    // entry is removed and the new one appended, so an edited server moves to the
                    // end of the list.
                    if (CheckRepeatID(packageWebServer.ServerID, packageWebServerList))
                    {
                        foreach (PackageServer pws in packageWebServerList)
                        {
                            if (packageWebServer.ServerID == pws.ServerID)
                            {
                                packageWebServer.LastDownloadResult = pws.LastDownloadResult;
                                packageWebServer.LastDownloadTime = pws.LastDownloadTime;
                                packageWebServerList.Remove(pws);
                                packageWebServerList.Add(packageWebServer);
                                // Required: continuing a foreach over the List after Remove and
                                // Add would throw InvalidOperationException.
                                break;
                            }
                        }

                    }
                    else
                    {
                        throw new Caltetix.Dpm.InternalOperationException(string.Format((string)GetLocalResourceObject("Msg_PackageWebServerNotExist"), packageWebServer.ServerID));
                    }
                    break;
            }

            // The rebuilt array goes on the settings object, and the object is assigned back to
            // DownloadOption so the session API receives the change.
            info.PackageServerList = packageWebServerList.ToArray();
            DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption = info;

            logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
        }

        /// <summary>
        /// Linear, case-insensitive search that returns true on the first match and false for an
        /// empty list.
        /// </summary>
        private bool CheckRepeatID(string ServerID, List<PackageServer> serverList)
        {
            bool isrepeat = false;
            foreach (PackageServer pws in serverList)
            {
                if (pws.ServerID.ToLower() == ServerID.ToLower())
                {
                    isrepeat = true;
                    break;
                }
            }
            return isrepeat;
        }

        /// <summary>
        /// The "ServerName" request value serves both as the breadcrumb label and as the ID to look
        /// up. JSON is written only when an entry with exactly that ID is found. An ID absent even
        /// when ignoring case throws InternalOperationException.
        /// </summary>
        private void EditPackageWebServer()
        {
            logger.DebugFormat("Enter : {0}.EditPackageWebServer", this.GetType().Name);

            string currentKey = string.Empty;
            dataSerializer.Add("Actiontype", Request["action"]);

            currentKey = Request["ServerName"];
            string tableViewKey = Resources.Message.DPM.Global.Title_DownLoadSetting;
            string parentUri = DPMUtility.GetOpenSettingViewUrl("Resource/Manager/DownloadSetting.aspx", "Resource/Manager/Action/DownloadSettingAction.aspx", Request["id"], "show");
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"], tableViewKey, parentUri, currentKey, "javascript:return void(0);"));


            DownloadSettingInfo info = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;

            dataSerializer.Add("UsedServerID", info.UsedServerId);
            string serverID = Request["ServerName"];
            List<PackageServer> packageWebServerList = new List<PackageServer>();
            packageWebServerList.AddRange(info.PackageServerList);
            if (CheckRepeatID(serverID, packageWebServerList))
            {
                foreach (PackageServer pws in info.PackageServerList)
                {
                    if (pws.ServerID == serverID)
                    {
                        dataSerializer.Add("ServerURL", pws.ServerURL);
                        dataSerializer.Add("ServerPort", pws.Port);
                        dataSerializer.Add("ServerID", pws.ServerID);
                        dataSerializer.Add("UseProxy", pws.UseProxy);
                        dataSerializer.Add("AutoDownload", pws.AutoDownload);
                        dataSerializer.Add("UserAuthorize", pws.Authorize);
                        dataSerializer.Add("User", pws.User);

                        // The stored password is never sent: an authorized server gets the mask
                        // text from resources, an unauthorized one an empty string.
                        string password = string.Empty;
                        if(pws.Authorize)
                        {
                            password = Resources.Messages.Text_PWD_Mask;
                        }                       
                        dataSerializer.Add("Password", password);

                        Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(dataSerializer));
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
        /// Scans the whole list without stopping, so if several IDs match ignoring case, the last
        /// one is returned. With no match, a new PackageServer comes back.
        /// </summary>
        private PackageServer GetPackeServerByID(string id)
        {
            PackageServer pws = new PackageServer();
            DownloadSettingInfo info = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;
            foreach (PackageServer pws1 in info.PackageServerList)
            {
                if (pws1.ServerID.ToLower() == id.ToLower())
                {
                    pws = pws1;
                }
            }
            return pws;
        }
        #endregion Page Private Method
    }
}
