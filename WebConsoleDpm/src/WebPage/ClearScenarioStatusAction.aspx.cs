/*
 * Handles the clear-status screen. "show" returns only the tree path for the screen title.
 * "submit" sends the four checkbox choices to the server's ClearStatusInfo, which clears stored
 * scenario statuses for the chosen categories. Submit writes no JSON, so the browser gets an empty
 * body.
 */
using System;
using System.Collections;
using System.Web.SessionState;

using log4net;

using Caltetix.Dpm;

using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public class Resource_View_Action_ClearScenarioStatusAction : Util.SSCPage, IRequiresSessionState
    {
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Resource_View_Action_ClearScenarioStatusAction).Name;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            // Any other action, including a missing one, is only logged.
            switch (Request["action"])
            {
                case "show":
                    Initialize();
                    break;
                case "submit":
                    ClearStatus();
                    break;
                default:
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        private void Initialize()
        {
            logger.DebugFormat("Enter : {0} :: Initialize", pageName);

            Hashtable jsons = new Hashtable();
            string text = Resources.Message.DPM.Global.Title_AllStatusClear;

            // TreeView
            jsons.Add("nodepath", DPMUtility.GetNodepath(Request["id"], text, "void(0)"));
            Response.Write(JsonSerializer.Instance.ToJson(jsons));

            logger.DebugFormat("Exit : {0} :: Initialize", pageName);
        }

        private void ClearStatus()
        {
            logger.DebugFormat("Enter : {0} :: ClearStatus", pageName);
            bool isFinished = false;
            bool isExecuteError = false;
            bool isCancel = false;
            bool isPowerError = false;

            // Each category is cleared only when its flag is exactly "true". A missing value, or
            // "True", leaves it unchecked.
            if ("true".Equals(Request["finishcheck"]))
            {
                isFinished = true;
            }
            if ("true".Equals(Request["executeerrorcheck"]))
            {
                isExecuteError = true;
            }
            if ("true".Equals(Request["cancelcheck"]))
            {
                isCancel = true;
            }
            if ("true".Equals(Request["powererrorcheck"]))
            {
                isPowerError = true;
            }

            // All four flags are sent in one call, even when none of them is set.
            DpmAPIManager.GetAPI(Session.SessionID).Execute.ClearStatusInfo(isFinished, isExecuteError, isCancel, isPowerError);
            logger.DebugFormat("Exit : {0} :: ClearStatus", pageName);
        }
    }
}
