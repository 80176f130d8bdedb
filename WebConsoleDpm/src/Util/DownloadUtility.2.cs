/*
 * Builds the interface pieces of a package download settings page: schedule combo boxes and a
 * table of package servers. Each combo box pairs a list of localized labels with a parallel list
 * of action values of the same length, passed to CommonUtility.CreateActionCombBox.
 * InitServerTable loads the servers and their IDs into a ServerTableModel, adds a header row and
 * has DPMUtility build the paged view. The model then turns each server into six cells by column,
 * using the Create...Cell helpers and GetOpenSettingViewUrl.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using WebConsole.Common.Util;
using Spring.Context.Support;
using WebConsole.Common;
using WebConsole.Common.Serialize;

using WebConsole.Dpm.Business;
using Caltetix.Dpm.Common;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;

using log4net;
using WebConsole.Base;
using WebConsole.Base.Util;

namespace WebConsole.Dpm.Util
{
    public class DownloadUtility
    {

        /// <summary>
        /// Key under which the server ID is passed to the setting view.
        /// </summary>
        public const string Param_ServerName = "ServerName";

        private static ILog logger = DpmLog.WebConsole;

        #region Public Methods
        /// <summary>
        ///  create dropdown combobox menu
        /// </summary>
        /// <param name="comboBoxMenu"> converted SSC menu object</param>
        /// <param name="defaultValue"> default value</param>
        /// <returns>SSCMenu result</returns>	
        public static SSCMenu createComboBox(SSCMenu comboBoxMenu, int defaultValue)
        {
            logger.DebugFormat("Enter : DownloadUtility.createComboBox");
            // defaultValue goes straight to GetItem; the item it returns is marked selected, and
            // the same menu object is returned.
            comboBoxMenu.GetItem(defaultValue).selected = true;
            logger.DebugFormat("Exit  : DownloadUtility.createComboBox");
            return comboBoxMenu;
        }

        public static SSCMenu CreateDateCombBox()
        {
            // Labels and actions line up by index, 9 each: every hour, every day, then Sunday
            // through Saturday.
            return CommonUtility.CreateActionCombBox("DateComboBox", GetDateArray(), GetDateActionArray());
        }

        public static SSCMenu CreateTimeCombBox1()
        {
            return CommonUtility.CreateActionCombBox("TimeComboBox1", GetTimeArray1(), GetTimeActionArray1());
        }

        public static SSCMenu CreateTimeCombBox2()
        {
            // Both the labels and the values for this box come from AutoUpdateUtility.
            return CommonUtility.CreateActionCombBox("TimeComboBox2", AutoUpdateUtility.GetAuHoursArray(), AutoUpdateUtility.GetAuHoursArrayShort());
        }

        private static string[] GetDateArray()
        {
            logger.DebugFormat("Enter : DownloadUtility.GetDateArray");

            string[] iconArray = { Resources.Messages.Text_EveryHour, Resources.Messages.Text_AU_Everyday, Resources.Messages.Text_AU_Sun, Resources.Messages.Text_AU_Mon
                                       ,Resources.Messages.Text_AU_Tue, Resources.Messages.Text_AU_Wed, Resources.Messages.Text_AU_Thu, Resources.Messages.Text_AU_Fri
                                       ,Resources.Messages.Text_AU_Sat};


            logger.DebugFormat("Exit  : DownloadUtility.GetDateArray");
            return iconArray;
        }

        private static string[] GetDateActionArray()
        {
            logger.DebugFormat("Enter : DownloadUtility.GetDateActionArray");

            // Must keep the same order and length as GetDateArray, since entry i is the value for
            // label i.
            string[] array = { "EveryHour", "Everyday",  "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday"
                                       , "Friday", "Saturday"};

            logger.DebugFormat("Exit  : DownloadUtility.GetDateActionArray");
            return array;
        }

        private static string[] GetTimeArray1()
        {
            logger.DebugFormat("Enter : DownloadUtility.GetTimeArray1");

            string[] iconArray = { Resources.Messages.Text_0minite, Resources.Messages.Text_10minite,Resources.Messages.Text_20minite,  Resources.Messages.Text_30minite
                                   ,Resources.Messages.Text_40minite,  Resources.Messages.Text_50minite};

            logger.DebugFormat("Exit  : DownloadUtility.GetTimeArray1");
            return iconArray;
        }

        private static string[] GetTimeActionArray1()
        {
            logger.DebugFormat("Enter : DownloadUtility.GetTimeActionArray1");

            // Minute values that match the six labels of GetTimeArray1 by index.
            string[] array = { "0", "10", "20", "30", "40","50" };

            logger.DebugFormat("Exit  : DownloadUtility.GetTimeActionArray1");
            return array;
        }

        ///<summary>
        ///  initialize package server table view.
        ///</summary>
        ///<param name="List">package server List </param>
        ///<param name="maxRow"> max row parameter</param> 
        public static SSCTableView InitServerTable(List<PackageServer> List, int maxRow, string id, int currentPage)
        {
            SSCPage page = new SSCPage();
            logger.DebugFormat("Enter : DownloadUtility.InitServerTable");
            SSCTableView tableView = new SSCTableView();
            ServerTableModel tableModel = new ServerTableModel(6, id);
            // Row IDs are the servers' ServerIDs in list order, so row i of the table belongs to
            // List[i].
            tableModel.SetObjects(List.ToArray(), setRowId(List));

            string[] headers = new string[]{ Resources.Messages.Text_ServerAddress, Resources.Messages.Text_ServerID,
                                                                  Resources.Messages.Text_DownLoad, Resources.Messages.Text_Proxy, 
                                                                   Resources.Messages.Text_FinalDownloadInfo,Resources.Messages.Text_Edit};

            // Widths pair with columns by position, and seven widths are passed for six header
            // texts.
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(headers, new string[] { "5%", "20%", "12%", "13%", "10%", "30%", "10%" });
            // maxRow and currentPage go to the paged view, which replaces the tableView created
            // above.
            tableView = DPMUtility.CreateSSCTableView(tableModel, maxRow, currentPage);

            logger.DebugFormat("Exit  : DownloadUtility.InitServerTable");
            return tableView;

        }

        private class ServerTableModel : SSCTableModel
        {
            private string id;

            public ServerTableModel(int columnCount, string id)
                : base(columnCount)
            {
                this.id = id;
            }

            /// <summary>
            /// obj must be a PackageServer; a column outside 0 to 5 returns an empty cell.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                PackageServer packageServerInfo = obj as PackageServer;
                string serverID = packageServerInfo.ServerID;
                switch (column)
                {
                    case 0:
                        // The server URL is both the link text and the sort key; the link opens
                        // the detail page in "show" mode for this server and carries the table id.
                        cell = DPMUtility.CreateLinkSortCell(packageServerInfo.ServerURL, GetOpenSettingViewUrl("Resource/Manager/PackageWebServerDetail.aspx", "Resource/Manager/Action/PackageWebServerDetailAction.aspx", serverID, "show", id), packageServerInfo.ServerURL);
                        break;
                    case 1:
                        cell = DPMUtility.CreateTextSortCell(packageServerInfo.ServerID, packageServerInfo.ServerID);
                        break;
                    case 2:
                        cell = CreateDownLoadCell(packageServerInfo);
                        break;
                    case 3:
                        cell = CreateProxyCell(packageServerInfo);
                        break;
                    case 4:
                        cell = CreateLastDownloadInfoCell(packageServerInfo);
                        break;
                    case 5:
                        // serverID is placed inside a single-quoted JavaScript string that passes
                        // it to editServer along with the setting name.
                        String propertySettingAction = "javascript:editServer('" + serverID + "','PackageDownloadSetting')";
                        cell = DPMUtility.CreatePropertyCell(propertySettingAction);
                        break;
                }
                return cell;
            }
        }

        /// <summary>
        /// One ID per server, in the same order as the list.
        /// </summary>
        private static string[] setRowId(List<PackageServer> List)
        {
            List<string> packageServerIdList = new List<string>();
            foreach (PackageServer packageSereverInfo in List)
            {
                packageServerIdList.Add(packageSereverInfo.ServerID);
            }
            return packageServerIdList.ToArray();
        }

        private static SSCTableCell CreateDownLoadCell(PackageServer packageSereverInfo)
        {

            string autoDownLoad = String.Empty;

            // The Yes/No text is both shown and used as the sort key.
            if (packageSereverInfo.AutoDownload)
            {
                autoDownLoad = Resources.Messages.Text_Yes;
            }
            else
            {
                autoDownLoad = Resources.Messages.Text_NO;
            }

            SSCTableCell cell = DPMUtility.CreateTextSortCell(autoDownLoad, autoDownLoad);

            return cell;
        }

        private static SSCTableCell CreateProxyCell(PackageServer packageSereverInfo)
        {

            string autoDownLoad = String.Empty;

            if (packageSereverInfo.UseProxy)
            {
                autoDownLoad = Resources.Messages.Text_Yes;
            }
            else
            {
                autoDownLoad = Resources.Messages.Text_NO;
            }

            SSCTableCell cell = DPMUtility.CreateTextSortCell(autoDownLoad, autoDownLoad);

            return cell;
        }

        private static SSCTableCell CreateLastDownloadInfoCell(PackageServer packageSereverInfo)
        {
            StringBuilder lastDownLoadInfo = new StringBuilder();

            SSCTableCell cell = new SSCTableCell();
            // A server with no download time gets an empty cell. Otherwise the time is followed by
            // the result text: result 0 adds the success message, 1 the failure message, and any
            // other value leaves the cell text empty.
            if (packageSereverInfo.LastDownloadTime == "")
            {
                cell = DPMUtility.CreateTextSortCell("", "");
            }
            
            else
            {

                switch (packageSereverInfo.LastDownloadResult)
                {
                    case 0:
                        lastDownLoadInfo = lastDownLoadInfo.Append(packageSereverInfo.LastDownloadTime);
                        lastDownLoadInfo = lastDownLoadInfo.Append(" ");
                        lastDownLoadInfo = lastDownLoadInfo.Append(Resources.Messages.Text_AutoDownloadSuccess);
                        break;
                    case 1:
                        lastDownLoadInfo = lastDownLoadInfo.Append(packageSereverInfo.LastDownloadTime);
                        lastDownLoadInfo = lastDownLoadInfo.Append(" ");
                        lastDownLoadInfo = lastDownLoadInfo.Append(Resources.Messages.Text_AutoDownloadFailed);
                        break;
                }

                cell = DPMUtility.CreateTextSortCell(lastDownLoadInfo.ToString(), lastDownLoadInfo.ToString());
            }
            return cell;

        }


        /// <summary>
        /// Packs action, id and the server name into key/value pairs and returns
        /// SettingViewParameter's JavaScript for them; the same array is passed as both data
        /// arguments.
        /// </summary>
        public static string GetOpenSettingViewUrl(string url,string actionUrl, string SeverName, string action, string id)
        {
            KeyValuePair<string, object>[] dataConfig =
            {
                new KeyValuePair<string, object>("action", action),
                new KeyValuePair<string, object>("id", id),
                new KeyValuePair<string, object>(Param_ServerName, SeverName)
            };

            SettingViewParameter settingParameter = new SettingViewParameter(url, actionUrl, dataConfig, dataConfig);
            return settingParameter.ToJavaScript();
        }

        #endregion
    }

}
