/*
 * Serves the power-schedule screen for one computer, dispatched by the "action" request parameter.
 * "show" loads the computer, turns a nonzero server error code into an exception, and returns JSON
 * with its base information, the optional hot-fix and product tables, the one-time and weekly
 * power settings, and a breadcrumb path. "submit_powerschedule" reloads the computer, applies the
 * submitted schedule through ComputerUtility.SetPowerSchedule and saves it with
 * UpdateScenarioAssignment. Each request gets the API from the session ID and keeps no page state.
 */
using System.Collections;
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using Res = Resources.Message.DPM;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_ComputerPowerScheduleAction : SSCPage, IRequiresSessionState
    {
        private static log4net.ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Computed once from the type name; it tags log lines and is also handed to
        /// ComputerUtility.SetPowerSchedule.
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_ComputerPowerScheduleAction).Name;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            // Anything other than the two known actions is only logged, and no JSON is written.
            switch (Request["action"])
            {
                case "show":
                    InitPowerSchedule();
                    break;

                case "submit_powerschedule":
                    SetPowerSchedule();
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        private void InitPowerSchedule()
        {
            logger.InfoFormat("Enter : {0} :: InitPowerSchedule", pageName);

            Hashtable serializerData = new Hashtable();

            string title = Res.Global.Title_PowerSchedule;
            string extensionData = Request["extensionData"];
            // Both actions need the target ID; without it the request fails before any API call is
            // made.
            if (string.IsNullOrEmpty(extensionData))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(7890);
            }
            ComputerIdentifier target = new ComputerIdentifier(extensionData);
            // A nonzero ErrorCode on the loaded machine info aborts the request with an
            // OperationException before any data is sent.
            IComputerInfo item = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetTargetInfo(target.UUID, target.MACAddress, GetPowerStatusKind.Online, 1);
            if (item.MachineInfo.ErrorCode != 0)
            {
                throw new OperationException(item.MachineInfo.ErrorCode, item.MachineInfo.ErrorMessage);
            }

            SSCObjectTableView baseInfoTable = ComputerUtility.InitBaseInfoTable(item);
            serializerData.Add("baseInfoTable", baseInfoTable);

            #region [Object/Host Information]
            // [Hot Fix]
            if (item.MachineInfo.HotfixInfo != null && item.MachineInfo.HotfixInfo.Length > 0)
            {
                // "HotFix" and "App" are optional keys; product rows are also left out whenever
                // IsDraviriaEdtion() returns true.
                serializerData.Add("HotFix", ComputerUtility.InfoTable(item.MachineInfo.HotfixInfo));
            }
            // [Product Information]
            if (item.MachineInfo.AppInfo != null && item.MachineInfo.AppInfo.Length > 0 &&
                !ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
            {
                serializerData.Add("App", ComputerUtility.InfoTable(item.MachineInfo.AppInfo));
            }
            #endregion

            #region [Power Schedule]

            // [Setting/Execution Time]
            serializerData.Add("ComputerSchedule", item.ComputerSchedule);
            // The one-time schedule settings are passed to the serializer as their own values.
            serializerData.Add("Timing", item.Timing);
            serializerData.Add("Execution_OnTime", item.ExecutionTime.PoweronTime);
            serializerData.Add("Execution_ShutDownTime", item.ExecutionTime.ShutDownTime);
            serializerData.Add("Execution_ForceShutDown", item.ExecutionTime.ForceShutdown);

            // Weekday
            serializerData.Add("Weekday_Monday", item.WeekDay.IsMonday.ToString());
            serializerData.Add("Weekday_Tuesday", item.WeekDay.IsTuesday.ToString());
            serializerData.Add("Weekday_Wednesday", item.WeekDay.IsWednesday.ToString());
            serializerData.Add("Weekday_Thursday", item.WeekDay.IsThursday.ToString());
            serializerData.Add("Weekday_Friday", item.WeekDay.IsFriday.ToString());
            serializerData.Add("Weekday_Saturday", item.WeekDay.IsSaturday.ToString());
            serializerData.Add("Weekday_Sunday", item.WeekDay.IsSunday.ToString());
            // The weekday flags are sent as ToString results, while the weekly power-on time,
            // shutdown time and force-shutdown value are passed as their own values.
            serializerData.Add("Weekday_OnTime", item.WeekDay.PoweronTime);
            serializerData.Add("Weekday_ShutDownTime", item.WeekDay.ShutdownTime);
            serializerData.Add("Weekday_ForceShutDown", item.WeekDay.ForceShutdown);
            #endregion

            string link = DPMUtility.GetActinSelectedUrl(item.MachineInfo.ComputerName, Request["parentID"],
                extensionData, "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");

            // Coming from a group listing, the breadcrumb holds only the parent node and the
            // title; otherwise the computer name is inserted as a link to its detail page.
            if ("ComputerGroup".Equals(Request["from"]))
            {
                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], title, "void(0)"));
            }
            else
            {
                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"],
                    item.MachineInfo.ComputerName, link, title, "void(0)"));
            }

            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.InfoFormat("Exit : {0} :: InitPowerSchedule", pageName);
        }

        private void SetPowerSchedule()
        {
            logger.InfoFormat("Enter : {0} :: SetPowerSchedule", pageName);

            string id = Request["extensionData"];
            if (string.IsNullOrEmpty(id))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(7890);
            }
            ComputerIdentifier target = new ComputerIdentifier(id);
            // The computer is reloaded from the server on submit. SetPowerSchedule must change
            // this object before the update call below sends it.
            IComputerInfo item = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(target, GetPowerStatusKind.Online, false);

            ComputerUtility.SetPowerSchedule(item, pageName);

            #region [Initialize Target Status]
            // The edited item is saved through UpdateScenarioAssignment in Manual mode, the same
            // call submit_assign uses. No response body is written, so the client sees either an
            // empty success or the exception.
            DpmAPIManager.GetAPI(Session.SessionID).Execute.UpdateScenarioAssignment(item, AssignmentMode.Manual);
            #endregion // Initialize Target Status

            logger.InfoFormat("Exit : {0} :: SetPowerSchedule", pageName);
        }
    }
}
