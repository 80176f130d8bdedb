/*
 * Reports details of the manager server itself as JSON. On show, Page_Load adds the node path for
 * the request's id, the base information table and the Resource and Configuration menus. On
 * refresh it sends only the base information table. Any other value, including a missing one, is
 * logged and no body is written. InitBaseInfoTable hands the page itself to BaseInfoTableModel,
 * whose ConvertToRows casts it back to SSCPage to read localized labels and request server
 * variables. The resulting rows list the product name and version, the host IP addresses, and then
 * the web site's comment, protocol, plain bindings and secure bindings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using log4net;

using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Management_ManagerServer_ManagerServerDetailAction : SSCPage, IRequiresSessionState
    {
        //Logger
        private static readonly ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        private static readonly string pageName = typeof(Management_ManagerServer_ManagerServerDetailAction).Name;

        // The default profile as an instance of a derived class
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)this.Context.Profile;
            }
        }

        // Because the Global ASA file is overwritten by other programs,
        // you should only access it by using the type cast
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Page_Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            switch (Request["action"])
            {
                case "show":
                    PageInit();
                    break;
                case "refresh":
                    RefreshPage();
                    break;
                default:
                    // A missing action is logged as the text null so the warning still shows a
                    // value.
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Initialize Page
        /// </summary>
        private void PageInit()
        {
            // Show and refresh each build and write their own Hashtable; Page_Load itself writes
            // nothing.
            Hashtable dataSerializer = new Hashtable();

            // Update nodepath
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));

            // Create BaseInfoTable
            dataSerializer.Add("baseinformationtable", InitBaseInfoTable());

            // Create Resource menu by license.
            SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Management", "ManagerServerDetail", "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ResourceMenu", resourceMenu);

            // Create Configuration menu by license.
            SSCMenu configMenu = CustomConfigManager.Instance.CreateMenuByLicense("Management", "ManagerServerDetail", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ConfigurationMenu", configMenu);

            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
        }

        /// <summary>
        /// Refresh page.
        /// </summary>
        private void RefreshPage()
        {
            Hashtable dataSerializer = new Hashtable();

            // Create BaseInfoTable
            dataSerializer.Add("baseinformationtable", InitBaseInfoTable());

            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
        }

        #region Component
        /// <summary>
        /// Initialize BaseInfoTable.
        /// </summary>
        /// <returns>SSCObjectTableView.</returns>
        public SSCObjectTableView InitBaseInfoTable()
        {
            logger.InfoFormat("Enter : {0} :: InitBaseInfoTable", pageName);

            BaseInfoTableModel baseInfoTable = new BaseInfoTableModel();

            // The page itself is the row source, so ConvertToRows can reach local resources and
            // the current request through it.
            baseInfoTable.SetObject(this);

            SSCObjectTableView SSCTableView = new SSCObjectTableView();
            SSCTableView.tableModel = baseInfoTable;

            logger.InfoFormat("Exit : {0} :: InitBaseInfoTable", pageName);

            return SSCTableView;
        }

        /// <summary>
        /// SSCObjectTableModel factory (inner class).
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Convert an object to multiple rows, each of which having two cells.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> rowList = new List<SSCTableRow>();
                string strTemp;

                //Product Name
                strTemp = Caltetix.Dpm.ProductManager.Instance.ManifestInfo.VersionName;
                // Every label comes from the page's local resources through the cast obj; the
                // values come from the product manifest.
                rowList.Add(DPMUtility.CreateKeyValueTableRow(((SSCPage)obj).GetLocalResourceObject("Text_ProductName").ToString(), strTemp));

                //Version
                strTemp = Caltetix.Dpm.ProductManager.Instance.ManifestInfo.Version;
                rowList.Add(DPMUtility.CreateKeyValueTableRow(((SSCPage)obj).GetLocalResourceObject("Text_Version").ToString(), strTemp));

                // IP Config
                rowList.Add(DPMUtility.CreateColSpanTableRow(((SSCPage)obj).GetLocalResourceObject("Text_IPConfig").ToString(), 2));

                // ip address
                string[] ipAddressList = ManageServerUtility.GetHostIPAddress();
                // Only the first address carries the label; later addresses get an empty key, so
                // they read as continuation lines. With no addresses, only the header row appears.
                int index = 0;
                foreach (string str in ipAddressList)
                {
                    if (index == 0)
                    {
                        rowList.Add(DPMUtility.CreateKeyValueTableRow(((SSCPage)obj).GetLocalResourceObject("Text_WebSite_IP").ToString(), str));
                    }
                    else
                    {
                        rowList.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, str));
                    }
                    index++;
                }



                // WebSite
                rowList.Add(DPMUtility.CreateColSpanTableRow(((SSCPage)obj).GetLocalResourceObject("Text_WebSite").ToString(), 2));

                // Request's indexer falls through to server variables; whether INSTANCE_ID is
                // present decides between querying IIS and building the bindings from the request.
                string instanceID = ((SSCPage)obj).Request["INSTANCE_ID"];
                // HTTPS is compared to "on" ignoring case; any other or missing value counts as
                // plain HTTP.
                bool ishttps = "on".Equals(((SSCPage)obj).Request["HTTPS"], StringComparison.CurrentCultureIgnoreCase);
                // iniPort holds LOCAL_ADDR and localPort holds SERVER_PORT; below they are joined
                // as address:port.
                string iniPort = ((SSCPage)obj).Request["LOCAL_ADDR"];
                string localPort = ((SSCPage)obj).Request["SERVER_PORT"];
                string serverComment = string.Empty;
                // One-element defaults, used when there is no instance ID or when the IIS lookup
                // fails.
                string[] serverDndings = new string[1];
                string[] secureDndings = new string[1];
                if (!string.IsNullOrEmpty(instanceID))
                {
                    try
                    {
                        // With an instance ID, the comment and bindings come from IIS. If that
                        // lookup throws, a warning is logged and the defaults remain: an empty
                        // comment and each binding list with its single unset entry.
                        WebSiteEntry site = ManageServerUtility.GetWebSitePropertiesforIIS(instanceID);
                        serverComment = site.ServerComment;
                        serverDndings = site.ServerBindings;
                        secureDndings = site.SecureBindings;
                    }
                    catch (Exception ex)
                    {
                        Caltetix.Dpm.DpmLog.WebConsole.Warn(ex);
                    }
                }
                else
                {
                    try
                    {
                        // Without an instance ID, a single binding is built from the request; for
                        // example, address A and port 443 give A:443. Over HTTPS it goes in the
                        // secure list, otherwise in the plain list, and the other list holds an
                        // empty string.
                        if (ishttps)
                        {
                            secureDndings[0] = string.Format("{0}:{1}", iniPort, localPort);
                            serverDndings[0] = string.Empty;
                        }
                        else
                        {
                            serverDndings[0] = string.Format("{0}:{1}", iniPort, localPort);
                            secureDndings[0] = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        Caltetix.Dpm.DpmLog.WebConsole.Warn(ex);
                    }
                }

                // The comment row is always added, even when the comment is empty.
                rowList.Add(DPMUtility.CreateKeyValueTableRow(((SSCPage)obj).GetLocalResourceObject("Text_WebSite_Comment").ToString(), serverComment));
                // The protocol row follows the request's HTTPS flag, even when the bindings came
                // from IIS.
                if (ishttps)
                {
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(((SSCPage)obj).GetLocalResourceObject("Text_Protocol").ToString(), ((SSCPage)obj).GetLocalResourceObject("Text_Protocol_Https").ToString()));
                }
                else
                {
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(((SSCPage)obj).GetLocalResourceObject("Text_Protocol").ToString(), ((SSCPage)obj).GetLocalResourceObject("Text_Protocol_Http").ToString()));
                }

                // As with the IP addresses, only the first binding is labeled; further bindings
                // get empty keys.
                for (int i = 0; i < serverDndings.Length; i++)
                {
                    if (i == 0)
                    {
                        rowList.Add(DPMUtility.CreateKeyValueTableRow(((SSCPage)obj).GetLocalResourceObject("Text_WebSite_ServerBindings").ToString(), serverDndings[i]));
                    }
                    else
                    {
                        rowList.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, serverDndings[i]));
                    }
                }

                // Secure bindings come after the plain bindings and follow the same labeling rule.
                for (int i = 0; i < secureDndings.Length; i++)
                {
                    if (i == 0)
                    {
                        rowList.Add(DPMUtility.CreateKeyValueTableRow(((SSCPage)obj).GetLocalResourceObject("Text_WebSite_SecureBindings").ToString(), secureDndings[i]));
                    }
                    else
                    {
                        rowList.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, secureDndings[i]));
                    }
                }

                return rowList.ToArray();
            }
        }
        #endregion
    }
}
