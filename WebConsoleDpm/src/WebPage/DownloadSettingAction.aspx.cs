/*
 * Backs the download settings screen with three request actions over the session's DownloadOption
 * settings. "show" reads the settings and returns JSON with the proxy fields, a sorted package
 * server table, the automatic download schedule as combo-box selections, and an add/delete menu
 * for the table. "submit" copies the posted schedule and proxy values into the settings and
 * assigns them back. "delete" drops the chosen package servers, assigns the settings back and
 * returns the rebuilt table. Each JSON reply is gathered in the shared dataSerializer field.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Caltetix.Dpm;
using log4net;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Business;
using System.Linq;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Manager_Action_DownloadSettingAction : SSCPage
    {
        /// <summary>
        /// Initialize, AddJsonOfDayAndTime and DeleteServer all add keys here for a single JSON
        /// reply. Hashtable.Add throws on a repeated key, so each key can be added only once per
        /// request.
        /// </summary>
        private Hashtable dataSerializer = new Hashtable();
    
        private static ILog logger = DpmLog.WebConsole;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            // An unknown or missing action only logs a warning and writes no response.
            switch (Request["action"])
            {
                case "show":
                    Initialize();
                    break;
                case "submit":
                    Execute();
                    break;
                case "delete":
                    DeleteServer();
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            logger.InfoFormat("Exit  : {0}.Page_Load",  this.GetType().Name);
        }

        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);
            DownloadSettingInfo dinfo = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;
            string node_text = Resources.Message.DPM.Global.Title_DownLoadSetting;
            //nodepath start
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"], node_text, "javascript:return void(0);"));
            //nodepath end
            dataSerializer.Add("displayNumberComoboBox", DPMUtility.CreateDisplayCountCombBox("displayNumberComoboBox"));
            dataSerializer.Add("ProxyAddress", dinfo.ProxyIP);
            dataSerializer.Add("ProxyPort", dinfo.ProxyPort);
            //package web server list start
            List<Caltetix.Dpm.Model.PackageServer> packageServersInfo = new List<Caltetix.Dpm.Model.PackageServer>();
            packageServersInfo.AddRange(dinfo.PackageServerList);
            // The display count comes from the posted serverMaxRow, and the table opens on page 1.
            // It is then sorted on column 1 ascending, the same sort DeleteServer applies.
            SSCTableView packServerListTable = DownloadUtility.InitServerTable(packageServersInfo, DPMUtility.GetTableDisplayCount(Request["serverMaxRow"]), Request["id"], 1);
            packServerListTable.tableModel.Sort(1, true);
            dataSerializer.Add("ServerListTable", packServerListTable);
            // The view is saved under "serverlisttable", the same key DeleteServer uses, so both
            // paths leave the latest table view stored.
            CommonUtility.SaveDetailTableView(packServerListTable, "serverlisttable");
            //package web server list end
            //download setting start
            dataSerializer.Add("AutoDownloadFlag", dinfo.AutoDownload);
            // The schedule maps to a date-combo index. All seven days gives 1. Otherwise the first
            // set day in Sunday-to-Saturday order gives 2 to 8 (Sunday 2, Saturday 8), with
            // dinfo.Time as the second time selection. Exactly one branch runs, so the combo keys
            // are added only once.
            if (dinfo.Weekday.IsMonday && dinfo.Weekday.IsTuesday && dinfo.Weekday.IsWednesday && dinfo.Weekday.IsThursday && dinfo.Weekday.IsFriday && dinfo.Weekday.IsSaturday && dinfo.Weekday.IsSunday)
            {
                AddJsonOfDayAndTime(1, 0, dinfo.Time, false);
            }
            else if (dinfo.Weekday.IsSunday)
            {
                AddJsonOfDayAndTime(2, 0, dinfo.Time, false);
            }
            else if (dinfo.Weekday.IsMonday)
            {
                AddJsonOfDayAndTime(3, 0, dinfo.Time, false);
            }
            else if (dinfo.Weekday.IsTuesday)
            {
                AddJsonOfDayAndTime(4, 0, dinfo.Time, false);
            }
            else if (dinfo.Weekday.IsWednesday)
            {
                AddJsonOfDayAndTime(5, 0, dinfo.Time, false);
            }
            else if (dinfo.Weekday.IsThursday)
            {
                AddJsonOfDayAndTime(6, 0, dinfo.Time, false);
            }
            else if (dinfo.Weekday.IsFriday)
            {
                AddJsonOfDayAndTime(7, 0, dinfo.Time, false);
            }
            else if (dinfo.Weekday.IsSaturday)
            {
                AddJsonOfDayAndTime(8, 0, dinfo.Time, false);
            }
            else
            {
                // When no day is set, the index is 0 and dinfo.Time divided by ten becomes the
                // first time selection. Integer division drops the remainder: Time 30 and Time 35
                // both give 3. Time 60 gives 6, which AddJsonOfDayAndTime then resets to 0.
                AddJsonOfDayAndTime(0, dinfo.Time / 10, 0, true);
            }
            //download setting end
            dataSerializer.Add("serverlisttableaction", CreateServerListTableAction());
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(dataSerializer));
            logger.DebugFormat("Exit  : {0}.Initialize",  this.GetType().Name);
        }
    
        private SSCMenu CreateServerListTableAction()
        {
            SSCMenu serverListTableActionMenu = new SSCMenu();
            serverListTableActionMenu.id = "serverListTableActionMenu";
            SSCMenuItem menuAdd = new SSCMenuItem();
            menuAdd.id = "addAction";
            menuAdd.name = Resources.Messages.Button_Add;
            menuAdd.action = "javascript:addServer();";
            menuAdd.tooltip = (string)GetLocalResourceObject("Tooltip_AddPackageWebServer");
            serverListTableActionMenu.Add(menuAdd);
            SSCMenuItem menuDelete = new SSCMenuItem();
            menuDelete.id = "deleteAction";
            menuDelete.name = Resources.Messages.Button_Delete;
            menuDelete.action = "javascript:delServer();";
            menuDelete.tooltip = (string)GetLocalResourceObject("Tooltip_DeletePackageWebServer");
            serverListTableActionMenu.Add(menuDelete);
            return serverListTableActionMenu;
        }

        /// <summary>
        /// Out-of-range selections fall back to index 0: time1 above 5 and time2 above 23 are
        /// reset, so time2 24 becomes 0. Negative values are not adjusted.
        /// </summary>
        private void AddJsonOfDayAndTime(int date, int time1, int time2, bool ishour)
        {
            if (time1 > 5)
            {
                time1 = 0;
            }
            if (time2 > 23)
            {
                time2 = 0;
            }
            dataSerializer.Add("DateComboBox", DownloadUtility.createComboBox(DownloadUtility.CreateDateCombBox(), date));
            dataSerializer.Add("TimeComboBox1", DownloadUtility.createComboBox(DownloadUtility.CreateTimeCombBox1(), time1));
            dataSerializer.Add("TimeComboBox2", DownloadUtility.createComboBox(DownloadUtility.CreateTimeCombBox2(), time2));
            dataSerializer.Add("IsHour", ishour);
        }

        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);
            DownloadSettingInfo dinfo = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;

            // bool.Parse accepts only "true" or "false" in any letter case. It throws on a missing
            // or other value, so a malformed post fails before any setting changes.
            if (bool.Parse(Request["AutoDownload"]))
            {
                dinfo.AutoDownload = true;
                Caltetix.Dpm.Model.WeekDay week = new Caltetix.Dpm.Model.WeekDay();
                week = AutoUpdateUtility.SetWeekDay(Request["Date"]);
                // "Everyday" maps to Daily, and "EveryHour" or an empty string maps to Hourly. Any
                // other value, including a missing one, maps to Weekly. The weekday flags come
                // from SetWeekDay on the same value.
                switch (Request["Date"])
                {
                    case "Everyday":
                        dinfo.Frequency = "Daily";
                        break;
                    case "EveryHour":
                    case "":
                        dinfo.Frequency = "Hourly";
                        break;
                    default:
                        dinfo.Frequency = "Weekly";
                        break;
                }
                dinfo.Weekday = week;
                // Convert.ToInt32 turns a missing field into 0 and throws on non-numeric text.
                dinfo.Time = Convert.ToInt32(Request["Time"]);
            }
            else
            {
                // With automatic download off, the stored frequency, weekdays and time are left as
                // they were.
                dinfo.AutoDownload = false;
            }
            // The proxy address and port are written whether or not automatic download is on. A
            // missing Port becomes 0.
            dinfo.ProxyIP = Request["Address"];
            dinfo.ProxyPort = Convert.ToInt32(Request["Port"]);
            // The changes are stored only by assigning the modified object back to DownloadOption.
            DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption = dinfo;
            logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
        }

        private void DeleteServer()
        {
            logger.DebugFormat("Enter : {0}.DeleteServer", this.GetType().Name);
            DownloadSettingInfo dinfo = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;
            // A missing or empty Servers field throws before the settings are touched.
            if (string.IsNullOrEmpty(Request["Servers"]))
            {
                logger.Error("Parameter is null.");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }
            string[] servers = CommonUtility.StringSplit(Request["Servers"]);
            List<Caltetix.Dpm.Model.PackageServer> packageserver = new List<Caltetix.Dpm.Model.PackageServer>();
            packageserver.AddRange(dinfo.PackageServerList);
            // For each posted ID, only the first server with that ID is removed, and the ID is
            // appended to UsedServerId followed by ";". IDs with no match are skipped and add
            // nothing.
            foreach (string s in servers)
            {
                for (int i = 0; i < packageserver.Count; i++)
                {
                    if (s == packageserver[i].ServerID)
                    {
                        packageserver.Remove(packageserver[i]);
                        dinfo.UsedServerId += s + ";";
                        break;
                    }
                }
            }
            dinfo.PackageServerList = packageserver.ToArray();
            // After a delete, the table is rebuilt from TableParameters with the default display
            // count rather than the posted serverMaxRow that Initialize uses.
            SSCPage.TableParameters serverlisttable = new TableParameters("serverlisttable", DPMUtility.GetDefaultDisplayCount(), 1, 1, true);
            SSCTableView packageserverTable = DownloadUtility.InitServerTable(packageserver, serverlisttable.MaxRows, Request["id"], serverlisttable.CurrentPage);
            packageserverTable.tableModel.Sort(serverlisttable.SortColumn, serverlisttable.IsAsc);
            CommonUtility.SaveDetailTableView(packageserverTable, "serverlisttable");
            dataSerializer.Add("ServerListTable", packageserverTable);
            // The reply holds only ServerListTable. It is written before the updated settings are
            // assigned back on the next line.
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(dataSerializer));
            DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption = dinfo;
            logger.DebugFormat("Exit  : {0}.DeleteServer", this.GetType().Name);
        }
    }
}
