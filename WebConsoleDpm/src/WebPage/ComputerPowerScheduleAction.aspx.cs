/*
 * Serves the power-schedule page for one or more computers, chosen by Request["action"]. "show"
 * returns JSON with a single computer's base information, optional hotfix and application tables,
 * its schedule, execution and weekday settings, and the node path. "submit_powerschedule" walks
 * every comma-separated identifier in extensionData, applies the schedule through
 * ComputerUtility.SetPowerSchedule and then updates that computer's scenario assignment. Any other
 * action only logs a warning and writes nothing.
 */
using System;
using System.Collections;
using System.Web.SessionState;
using WebConsole.Dpm.Util;
using log4net;
using Resources;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.WebPage;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.WebPage;
namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_ComputerPowerScheduleAction
    : SSCPage, IRequiresSessionState
    {

        private static ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Class name used as the prefix of every enter/exit log line.
        /// </summary>
        private static readonly string pageName
            = typeof(Resource_Computer_Action_ComputerPowerScheduleAction).Name;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}{1}", pageName, " :: Page_Load");

            // Passes the whole request and this page's logger to DPMUtility.DumpHttpReuest before
            // the action is chosen.
            DPMUtility.DumpHttpReuest(Request, logger);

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

            logger.InfoFormat("Exit : {0}{1}", pageName, " :: Page_Load");
        }

        /// <summary>
        /// Form初期化
        /// </summary>
        private void InitPowerSchedule()
        {
            logger.InfoFormat("Enter : {0}{1}", pageName, " :: InitPowerSchedule");

            Hashtable jsonHash = new Hashtable();

            string caption = Resources.Message.DPM.Global.Title_PowerSchedule;

            string extensionData = Request["extensionData"];
            if (string.IsNullOrEmpty(extensionData))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            // A non-empty value without a comma yields exactly one element, so a length of zero
            // cannot occur here. Example: "a" gives the full detail view, while "a,b" and also
            // "a," give two elements and at most a node path.
            string[] clientIDs = extensionData.Split(
                              new char[] { ',' });

            if (clientIDs.Length == 1)
            {
                // Built from the whole string, which for a single element equals clientIDs[0].
                ComputerIdentifier computerID = new ComputerIdentifier(extensionData);

                IComputerInfo computerInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetTargetInfo(computerID.UUID, computerID.MACAddress, GetPowerStatusKind.None, 1);

                if (computerInfo.MachineInfo.ErrorCode != 0)
                {
                    throw new OperationException(computerInfo.MachineInfo.ErrorCode, computerInfo.MachineInfo.ErrorMessage);
                }
                //Base information
                SSCObjectTableView baseInfoTable =
                    ComputerUtility.InitBaseInfoTable(computerInfo);
                jsonHash.Add("baseInfoTable",
                              baseInfoTable);
                // The hotfix and application tables are added only when their arrays are non-null
                // and non-empty, so the client must handle these keys being absent. The App table
                // is also left out when IsDraviriaEdtion returns true.
                if ((computerInfo.MachineInfo.HotfixInfo != null) && (computerInfo.MachineInfo.HotfixInfo.Length > 0))
                {
                    //Software update information
                    jsonHash.Add("HotFix", ComputerUtility.InfoTable(computerInfo.MachineInfo.HotfixInfo));
                }
                //如果是draviria一体版本，则客户端数据的软件信息不显示
                if ((computerInfo.MachineInfo.AppInfo != null) && (computerInfo.MachineInfo.AppInfo.Length > 0) && !ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
                {
                    //Application software information
                    jsonHash.Add("App", ComputerUtility.InfoTable(computerInfo.MachineInfo.AppInfo));
                }

                //ComputerSchedule
                jsonHash.Add("ComputerSchedule",
                              computerInfo.ComputerSchedule);
                //Timing
                jsonHash.Add("Timing",
                              computerInfo.Timing);

                //Execution

                jsonHash.Add("Execution_OnTime", computerInfo.ExecutionTime.PoweronTime);
                jsonHash.Add("Execution_ShutDownTime", computerInfo.ExecutionTime.ShutDownTime);
                jsonHash.Add("Execution_ForceShutDown", computerInfo.ExecutionTime.ForceShutdown);

                //Weekday
                jsonHash.Add("Weekday_Monday", computerInfo.WeekDay.IsMonday+"");
                jsonHash.Add("Weekday_Tuesday", computerInfo.WeekDay.IsTuesday + "");
                jsonHash.Add("Weekday_Wednesday", computerInfo.WeekDay.IsWednesday + "");
                jsonHash.Add("Weekday_Thursday", computerInfo.WeekDay.IsThursday + "");
                jsonHash.Add("Weekday_Friday", computerInfo.WeekDay.IsFriday + "");
                jsonHash.Add("Weekday_Saturday", computerInfo.WeekDay.IsSaturday + "");
                jsonHash.Add("Weekday_Sunday", computerInfo.WeekDay.IsSunday + "");
                jsonHash.Add("Weekday_OnTime", computerInfo.WeekDay.PoweronTime);
                jsonHash.Add("Weekday_ShutDownTime", computerInfo.WeekDay.ShutdownTime);
                jsonHash.Add("Weekday_ForceShutDown", computerInfo.WeekDay.ForceShutdown);

                //The navigation bar information
                string actionSelectedUrl =
                    DPMUtility.GetActinSelectedUrl
                                     (computerInfo.MachineInfo.ComputerName,
                                     Request["parentID"],
                                     extensionData,
                                     "Resource/Computer/ComputerDetail.aspx",
                                     "Resource/Computer/Action/ComputerDetailAction.aspx");
                // actionSelectedUrl is built in both cases but only used by the non-group node
                // path.
                if ("ComputerGroup".Equals(Request["from"]))
                {
                    jsonHash.Add("nodepath",
                                DPMUtility.GetNodepath(Request["parentID"],
                                                       caption,
                                                         "void(0)"));
                }
                else
                {
                    jsonHash.Add("nodepath",
                            DPMUtility.GetNodepath(Request["parentID"],
                                                   ComputerUtility.GetComputerDisplayName(computerInfo),
                                                   actionSelectedUrl,
                                                   caption,
                                                   "void(0)"));
                }
            }
            else if (clientIDs.Length > 1)
            {
                // With several computers, only a group origin gets a node path; otherwise the
                // response is an empty JSON object.
                if ("ComputerGroup".Equals(Request["from"]))
                {
                    jsonHash.Add("nodepath",
                               DPMUtility.GetNodepath(Request["parentID"],
                                                      caption,
                                                      "void(0)"));
                }
            }
            //Json transform
            Response.Write(JsonSerializer.Instance.ToJson(jsonHash));

            logger.InfoFormat("Exit : {0}{1}", pageName, " :: InitPowerSchedule");
        }

        /// <summary>
        /// 更新管理情报処理
        /// </summary>
        private void SetPowerSchedule()
        {
            logger.InfoFormat("Enter : {0}{1}", pageName, " :: SetPowerSchedule");

            string clientIDStr = Request["extensionData"];
            if (string.IsNullOrEmpty(clientIDStr))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            string[] clientIDs = clientIDStr.Split(
                   new char[] { ',' });

            // Identifiers are processed in order. An exception for one computer stops the loop,
            // leaving earlier computers already updated and later ones untouched.
            foreach (string clientId in clientIDs)
            {
                ComputerIdentifier clientComputerID = new ComputerIdentifier(clientId);

                // Fetches the computer, passes it with the page name to SetPowerSchedule, then
                // sends the same object to UpdateScenarioAssignment with AssignmentMode.UnAssign,
                // so for each computer the schedule step always comes before the assignment
                // update.
                IComputerInfo computerInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(clientComputerID, GetPowerStatusKind.None, false);

                ComputerUtility.SetPowerSchedule(computerInfo, pageName);

                DpmAPIManager.GetAPI(Session.SessionID).Execute.UpdateScenarioAssignment(computerInfo, AssignmentMode.UnAssign);
            }

            // This action writes nothing to the response, so a successful submit returns an empty
            // body.
            logger.InfoFormat("Exit : {0}{1}", pageName, " :: SetPowerSchedule");
        }

        #region Declaration
        /// <summary>
        /// Profile
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                // Same typed Profile accessor as on the file-copy page; the cast fails if the
                // context profile is not ProfileCommon.
                return (ProfileCommon)this.Context.Profile;
            }
        }
        /// <summary>
        /// ApplicationInstance
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        #endregion
    }
}
