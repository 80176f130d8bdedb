/*
 * Serves the download settings screen as a JSON endpoint, with the request's "action" value
 * choosing one of three handlers. "show" reads the session's DownloadOption and writes the proxy
 * values, the package server table, the auto-download flag, the schedule combo boxes and the table
 * menu. "submit" copies form values back into DownloadOption and writes no body. "delete" removes
 * the chosen servers, adds their IDs to UsedServerId and writes the rebuilt table. Every handler
 * reaches the settings through the API object for the current session ID.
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
    public partial class Resource_Manager_Action_DownloadSettingAction : SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Collects the JSON keys for one response, and each key is added once, since Hashtable.Add
        /// throws on a duplicate key.
        /// </summary>
        private Hashtable dataSerializer = new Hashtable();

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            // Any other action value, including a missing one, only logs a warning and leaves the
            // response empty.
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
            logger.InfoFormat("Exit  : {0}.Page_Load", this.GetType().Name);
        }

        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

            DownloadSettingInfo dwsetting = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;
            //パンくずリストを作成する
            string ttl = Resources.Message.DPM.Global.Title_DownLoadSetting;
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"], ttl, "javascript:return void(0);"));
            dataSerializer.Add("displayNumberComoboBox", DPMUtility.CreateDisplayCountCombBox("displayNumberComoboBox"));
            dataSerializer.Add("ProxyAddress", dwsetting.ProxyIP);
            dataSerializer.Add("ProxyPort", dwsetting.ProxyPort);

            List<PackageServer> list = new List<PackageServer>();
            list.AddRange(dwsetting.PackageServerList);

            // The row count comes from serverMaxRow and the table starts on page 1. It is then
            // sorted on column 1 ascending and saved under "serverlisttable", the same name and
            // sort that DeleteServer uses.
            SSCTableView serverlisttableview = DownloadUtility.InitServerTable(list, DPMUtility.GetTableDisplayCount( Request["serverMaxRow"] ), Request["id"], 1);
            serverlisttableview.tableModel.Sort(1, true);
            dataSerializer.Add("ServerListTable", serverlisttableview);
            CommonUtility.SaveDetailTableView(serverlisttableview, "serverlisttable");

            dataSerializer.Add("AutoDownloadFlag", dwsetting.AutoDownload);

            // The date index is 1 when all seven days are set. Otherwise it is 2 to 8 for the
            // first flagged day, checked Sunday to Saturday, so only Wednesday with Time 14 gives
            // date 5 and selects 14 in the second time combo. With no day flagged, date 0 is used,
            // IsHour is true and Time is divided by 10, so Time 30 selects 3 in the first combo.
            if (dwsetting.Weekday.IsMonday && dwsetting.Weekday.IsTuesday && dwsetting.Weekday.IsWednesday && dwsetting.Weekday.IsThursday && dwsetting.Weekday.IsFriday && dwsetting.Weekday.IsSaturday && dwsetting.Weekday.IsSunday)
            {
                AddJsonOfDayAndTime(1,0, dwsetting.Time, false);
            }
            else if (dwsetting.Weekday.IsSunday)
            {
                AddJsonOfDayAndTime(2,0,dwsetting.Time, false);
            }
            else if (dwsetting.Weekday.IsMonday)
            {
                AddJsonOfDayAndTime(3,0,dwsetting.Time, false);
            }
            else if (dwsetting.Weekday.IsTuesday)
            {
                AddJsonOfDayAndTime(4,0,dwsetting.Time,false);
            }
            else if (dwsetting.Weekday.IsWednesday)
            {
                AddJsonOfDayAndTime(5,0,dwsetting.Time,false);
            }
            else if (dwsetting.Weekday.IsThursday)
            {
                AddJsonOfDayAndTime(6,0,dwsetting.Time,false);
            }
            else if (dwsetting.Weekday.IsFriday)
            {
                AddJsonOfDayAndTime(7,0,dwsetting.Time,false);
            }
            else if (dwsetting.Weekday.IsSaturday)
            {
                AddJsonOfDayAndTime(8,0,dwsetting.Time,false);
            }
            else
            {
                AddJsonOfDayAndTime(0,dwsetting.Time / 10,0,true);
            }
            dataSerializer.Add("serverlisttableaction", CreateServerListTableAction());
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.DebugFormat("Exit  : {0}.Initialize", this.GetType().Name);
        }
        private SSCMenu CreateServerListTableAction()
        {
            SSCMenu serverlisttableaction = new SSCMenu();
            serverlisttableaction.id = "serverListTableActionMenu";

            SSCMenuItem add = new SSCMenuItem();
            add.id = "addAction";
            add.name = Resources.Messages.Button_Add;
            add.action = "javascript:addServer();";
            add.tooltip = (string)GetLocalResourceObject("Tooltip_AddPackageWebServer");
            serverlisttableaction.Add(add);

            SSCMenuItem del = new SSCMenuItem();
            del.id = "deleteAction";
            del.name = Resources.Messages.Button_Delete;
            del.action = "javascript:delServer();";
            del.tooltip = (string)GetLocalResourceObject("Tooltip_DeletePackageWebServer");
            serverlisttableaction.Add(del);

            return serverlisttableaction;
        }

        /// <summary>
        /// Builds the date combo and the two time combos with these selections, plus the IsHour
        /// flag. It runs once per Initialize because it adds fixed keys. Values too high for their
        /// combo fall back to 0: time1 above 5 and time2 above 23, so Time 70 in the no-day case
        /// gives time1 7, which becomes 0. Negative values are passed through unchanged.
        /// </summary>
        private void AddJsonOfDayAndTime(int date, int time1, int time2,bool ishour)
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
        /// <summary>
        /// Writes the submitted values into the session's DownloadOption and sends no body.
        /// bool.Parse accepts only "true" or "false", so a missing or other AutoDownload value
        /// throws. When AutoDownload is false, the earlier Weekday and Time are kept.
        /// </summary>
        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

            DownloadSettingInfo dwsetting = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;
            if (bool.Parse(Request["AutoDownload"]))
            {
                dwsetting.AutoDownload = true;
                WeekDay weekday = new WeekDay();
                weekday = AutoUpdateUtility.SetWeekDay(Request["Date"]);
                dwsetting.Weekday = weekday;
                // Convert.ToInt32 returns 0 for a null string and throws on non-numeric text, and
                // the same holds for Port below.
                dwsetting.Time = Convert.ToInt32(Request["Time"]);
            }
            else
            {
                dwsetting.AutoDownload = false;
            }
            // The proxy address and port are stored whether or not automatic download is on.
            dwsetting.ProxyIP = Request["Address"];
            dwsetting.ProxyPort = Convert.ToInt32(Request["Port"]);

            DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption = dwsetting;
            logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
        }

        /// <summary>
        /// Removes the servers named in Servers and appends each removed ID plus ";" to
        /// UsedServerId. Each ID removes at most one entry, because the inner loop stops at the
        /// first match, and an ID that matches nothing is skipped. With servers A, B and C, naming
        /// A and C leaves only B and appends "A;C;".
        /// </summary>
        private void DeleteServer()
        {
            logger.DebugFormat("Enter : {0}.DeleteServer", this.GetType().Name);

            DownloadSettingInfo dwsetting = DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption;
            //削除対象が無い場合エラー
            if (string.IsNullOrEmpty(Request["Servers"]))
            {
                logger.Error("Parameter is null.");
                throw new InternalOperationException(7890);
            }
            string[] detelteservices = CommonUtility.StringSplit(Request["Servers"]);
            List<PackageServer> lists = new List<PackageServer>();
            lists.AddRange(dwsetting.PackageServerList);
            foreach (string detelteservice in detelteservices)
            {
                for (int i = 0; i < lists.Count; i++)
                {
                    if (detelteservice == lists[i].ServerID)
                    {
                        lists.Remove(lists[i]);
                        dwsetting.UsedServerId += detelteservice + ";";
                        break;
                    }
                }
            }
            dwsetting.PackageServerList = lists.ToArray();

            // The rebuilt table uses the default display count on page 1, sorted on column 1
            // ascending, matching the layout from Initialize.
            SSCPage.TableParameters param = new TableParameters("serverlisttable", DPMUtility.GetDefaultDisplayCount(), 1,1,true);
            SSCTableView table = DownloadUtility.InitServerTable(lists, param.MaxRows, Request["id"], param.CurrentPage);
            table.tableModel.Sort(param.SortColumn, param.IsAsc);
            CommonUtility.SaveDetailTableView(table, "serverlisttable");
            dataSerializer.Add("ServerListTable", table);
            // The JSON is written before the shortened list is assigned back to DownloadOption.
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));

            DpmAPIManager.GetAPI(Session.SessionID).DpmSetting.DownloadOption = dwsetting;

            logger.DebugFormat("Exit  : {0}.DeleteServer", this.GetType().Name);
        }
    }
}
