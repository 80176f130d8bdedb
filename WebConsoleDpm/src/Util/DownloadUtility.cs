/*
 * Builds the package download server table and its schedule pickers for the console.
 * InitServerTable hands the server list to the private ServerTableModel, which turns each
 * PackageServer into six cells: address link, ID, auto-download flag, proxy flag, last download
 * result and an edit link. The private static Create*Cell helpers build the flag and result cells
 * from the same server object. The combo-box builders pair a list of localized captions with a
 * list of action values at matching positions, so the two arrays behind each picker must stay the
 * same length and order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WebConsole.Common.Serialize;
using WebConsole.Common.Plugins;
using WebConsole.Common.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using System.Web;
using log4net;

namespace WebConsole.Dpm.Util
{
    public class DownloadUtility
    {
        #region 定数
        /// <summary>
        /// Key under which GetOpenSettingViewUrl passes the server ID, so the detail and action
        /// pages must read the ID under this same name.
        /// </summary>
        public const string Param_ServerName = "ServerName";
        #endregion

        #region "private memver"
        private static ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        /// <summary>
        /// Table model that maps a PackageServer row object to one cell per column; the column
        /// number from the base class picks the cell builder in ConvertToCell.
        /// </summary>
        private class ServerTableModel : SSCTableModel
        {

            /// <summary>
            /// Value passed unchanged into every detail link as the "id" parameter; it comes from
            /// InitServerTable's id argument.
            /// </summary>
            private string id;

            public ServerTableModel(int columnCount, string id)
                : base(columnCount)
            {
                this.id = id;
            }

            /// <summary>
            /// Columns 0 to 5 must line up with the caption order in InitServerTable; a column
            /// number outside that range returns the empty cell created first.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                PackageServer packageSereverInfo = obj as PackageServer;
                // The server ID feeds both the detail link in column 0 and the editServer script
                // in column 5, so both open the same server.
                string ServerId = packageSereverInfo.ServerID;
                switch (column)
                {
                    case 0:
                        // The link shows and sorts by ServerURL but opens the detail page for
                        // ServerID with action "show".
                        cell = DPMUtility.CreateLinkSortCell(packageSereverInfo.ServerURL, GetOpenSettingViewUrl(@"Resource/Manager/PackageWebServerDetail.aspx", @"Resource/Manager/Action/PackageWebServerDetailAction.aspx", ServerId, "show", id), packageSereverInfo.ServerURL);
                        break;
                    case 1:
                        cell = DPMUtility.CreateTextSortCell(packageSereverInfo.ServerID, packageSereverInfo.ServerID);                      
                        break;
                    case 2:
                        cell = DownloadUtility.CreateDownLoadCell(packageSereverInfo);                       
                        break;
                    case 3:
                        cell = DownloadUtility.CreateProxyCell(packageSereverInfo);                       
                        break;

                    case 4:
                        cell = DownloadUtility.CreateLastDownloadInfoCell(packageSereverInfo);                       
                        break;

                    case 5:
                        
                        // The ID is encoded as a script string literal (with '%' also escaped for the
                        // link) before it is placed inside single quotes in the script text.
                        string js = "javascript:editServer('" + HttpUtility.JavaScriptStringEncode(ServerId).Replace("%", "\\u0025") + "','PackageDownloadSetting')";
                        cell = DPMUtility.CreatePropertyCell(js);
                        break;
                }
                return cell;
            }
        }
        #endregion

        #region "SSCTableControl method"
        /// <summary>
        /// Marks the item at position defaultValue as selected and returns the same menu object,
        /// changed in place.
        /// </summary>
        public static SSCMenu createComboBox(SSCMenu comboBoxMenu, int defaultValue)
        {
            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Enter : DownloadUtility.createComboBox");
            }
            comboBoxMenu.GetItem(defaultValue).selected = true;
            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Exit  : DownloadUtility.createComboBox");
            }
            return comboBoxMenu;
        }
        /// <summary>
        /// Create date combo
        /// </summary>
        /// <returns></returns>
        public static SSCMenu CreateDateCombBox()
        {
            // Captions from GetDateArray pair with actions from GetDateActionArray by index, for
            // example index 2 shows the Sunday caption and sends "Sunday".
            return CommonUtility.CreateActionCombBox("DateComboBox", DownloadUtility.GetDateArray(),
                                                   DownloadUtility.GetDateActionArray());
        }
        /// <summary>
        /// Create time combobox
        /// </summary>
        /// <returns></returns>
        public static SSCMenu CreateTimeCombBox1()
        {
            return CommonUtility.CreateActionCombBox("TimeComboBox1", DownloadUtility.GetTimeArray1(),
                                                   DownloadUtility.GetTimeActionArray1());
        }

        /// <summary>
        /// Create time combobox
        /// </summary>
        /// <returns></returns>
        public static SSCMenu CreateTimeCombBox2()
        {
            // The hour picker reuses AutoUpdateUtility's hour captions and short values, so it
            // shows the same hours as the auto-update settings.
            return CommonUtility.CreateActionCombBox("TimeComboBox2", AutoUpdateUtility.GetAuHoursArray(),
                                                   AutoUpdateUtility.GetAuHoursArrayShort());
        }
        // create action to combobox
        private static string[] GetDateArray()
        {
            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Enter : DownloadUtility.GetDateArray");
            }
            // Order here is the order of the picker: every hour, every day, then Sunday through
            // Saturday, nine entries matching GetDateActionArray.
            string[] dateArray = new string[]{
                Resources.Messages.Text_EveryHour,
                Resources.Messages.Text_AU_Everyday,
                Resources.Messages.Text_AU_Sun,
                Resources.Messages.Text_AU_Mon,
                Resources.Messages.Text_AU_Tue,
                Resources.Messages.Text_AU_Wed,
                Resources.Messages.Text_AU_Thu,
                Resources.Messages.Text_AU_Fri,
                Resources.Messages.Text_AU_Sat
            };

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Exit  : DownloadUtility.GetDateArray");
            }
            return dateArray;
        }
        private static string[] GetDateActionArray()
        {
            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Enter : DownloadUtility.GetDateActionArray");
            }
            // Action values sent for each caption in GetDateArray; position 0 "EveryHour" through
            // 8 "Saturday".
            string[] dateArray = new string[]
            {
                "EveryHour",
                "Everyday",
                "Sunday",
                "Monday",
                "Tuesday",
                "Wednesday",
                "Thursday",
                "Friday",
                "Saturday"
            };

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Exit  : DownloadUtility.GetDateActionArray");
            }
            return dateArray;
        }
        // create action to combobox
        private static string[] GetTimeArray1()
        {
            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Enter : DownloadUtility.GetTimeArray1");
            }
            // Six minute captions in 10-minute steps, paired by index with "0" to "50" from
            // GetTimeActionArray1.
            string[] dateArray = new string[]
            {
                Resources.Messages.Text_0minite,
                Resources.Messages.Text_10minite,
                Resources.Messages.Text_20minite,
                Resources.Messages.Text_30minite,
                Resources.Messages.Text_40minite,
                Resources.Messages.Text_50minite
            };

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Exit  : DownloadUtility.GetTimeArray1");
            }
            return dateArray;
        }
        private static string[] GetTimeActionArray1()
        {
            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Enter : DownloadUtility.GetTimeActionArray1");
            }
            string[] dateArray = new string[]
            {
                "0",
                "10",
                "20",
                "30",
                "40",
                "50"
            };

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Exit  : DownloadUtility.GetTimeActionArray1");
            }
            return dateArray;
        }
        #endregion

        /// <summary>
        /// Show Package Server Table
        /// </summary>
        /// <param name="List"></param>
        /// <param name="maxRow"></param>
        /// <param name="id"></param>
        /// <param name="currentPage"></param>
        /// <returns></returns>
        public static SSCTableView InitServerTable(List<PackageServer> List, int maxRow, string id, int currentPage)
        {
            SSCPage sscPage = new SSCPage();
            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Enter : DownloadUtility.InitServerTable");
            }

            SSCTableView tableView = new SSCTableView();
            // Six data columns, matching the six captions and the six cases in ConvertToCell.
            ServerTableModel tableModel = new ServerTableModel(6, id);
            // Row IDs come from setRowId in the same list order, so row i carries the ServerID of
            // object i.
            tableModel.SetObjects(List.ToArray(), setRowId(List));

            // The caption order sets the column order; the width array holds seven entries against
            // six captions, so add or remove a column in the captions, widths and ConvertToCell
            // together.
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(new string[]{   Resources.Messages.Text_ServerAddress,
                                                                                    Resources.Messages.Text_ServerID,
                                                                                    Resources.Messages.Text_DownLoad,//Auto download

                                                                                    Resources.Messages.Text_Proxy,
                                                                                    Resources.Messages.Text_FinalDownloadInfo,//The last update information

                                                                                    Resources.Messages.Text_Edit}
                                                                        ,new string[] { "5%", "20%","12%" ,"13%","10%","30%","10%" });

            // Paging uses maxRow rows per page, showing the page given by currentPage.
            tableView = DPMUtility.CreateSSCTableView(tableModel, maxRow, currentPage);

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("Exit  : DownloadUtility.InitServerTable");
            }
            return tableView;
        }
        private static String[] setRowId(List<PackageServer> List)
        {
            // One ServerID per server in list order; duplicate IDs are copied as they are, giving
            // rows with the same ID.
            List<string> ids = new List<string>();
            foreach (PackageServer p in List)
            {
                ids.Add(p.ServerID);
            }
            return ids.ToArray();
        }

        /// <summary>
        /// Create DownLoad Cell
        /// </summary>
        /// <returns>Return SSCTableCell</returns>
        private static SSCTableCell CreateDownLoadCell(PackageServer packageSereverInfo)
        {
            string showMsg = string.Empty;
            // Shows the localized Yes or No text and sorts by that same text.
            if (packageSereverInfo.AutoDownload)
            {
                showMsg = Resources.Messages.Text_Yes;
            }
            else
            {
                showMsg = Resources.Messages.Text_NO;
            }
            return DPMUtility.CreateTextSortCell(showMsg, showMsg);
        }

        /// <summary>
        /// Create Proxy Cell
        /// </summary>
        /// <returns>Return SSCTableCell</returns>
        private static SSCTableCell CreateProxyCell(PackageServer packageSereverInfo)
        {
            string showMsg = string.Empty;
            if (packageSereverInfo.UseProxy)
            {
                showMsg = Resources.Messages.Text_Yes;
            }
            else
            {
                showMsg = Resources.Messages.Text_NO;
            }
            return DPMUtility.CreateTextSortCell(showMsg, showMsg);
        }

        /// <summary>
        /// Create LastDownloadInfo Cell
        /// </summary>
        /// <returns>Return SSCTableCell</returns>
        private static SSCTableCell CreateLastDownloadInfoCell(PackageServer packageSereverInfo)
        {
            StringBuilder message = new StringBuilder();
            SSCTableCell cell = new SSCTableCell();
            // A last download time equal to "" means no download yet, shown as a blank cell.
            if (packageSereverInfo.LastDownloadTime == "")
            {
                cell = DPMUtility.CreateTextSortCell("", "");
            }
            else
            {
                // Result 0 gives "time success-text", 1 gives "time failed-text"; for example time
                // T with result 1 shows T, a space, then the failure text. Any other code leaves
                // the builder empty, so the cell is blank.
                switch (packageSereverInfo.LastDownloadResult)
                {
                    case 0:
                        message = message.Append(packageSereverInfo.LastDownloadTime); 
                        message = message.Append(" ");                       
                        message = message.Append(Resources.Messages.Text_AutoDownloadSuccess);
                        break;
                    case 1:
                        message = message.Append(packageSereverInfo.LastDownloadTime);                        
                        message = message.Append(" "); 
                        message = message.Append(Resources.Messages.Text_AutoDownloadFailed);
                        break;
                }
                cell = DPMUtility.CreateTextSortCell(message.ToString(), message.ToString());
            }
            return cell;
        }

        public static string GetOpenSettingViewUrl(string url, string actionUrl, string SeverName, string action, string id)
        {
            // Three parameters in this order: the action name, the caller's id, and the server ID
            // under Param_ServerName.
            KeyValuePair<String, Object>[] Parameters = new KeyValuePair<String, Object>[3];
            Parameters[0] = new KeyValuePair<String, Object>("action", action);
            Parameters[1] = new KeyValuePair<String, Object>("id", id);
            Parameters[2] = new KeyValuePair<String, Object>(Param_ServerName, SeverName);
            // The same parameter array is passed for both the view page and its action page, so
            // both receive identical values.
            SettingViewParameter settingViewParameter = new SettingViewParameter(url, actionUrl, Parameters, Parameters);
            return settingViewParameter.ToJavaScript();
        }
    }
}
