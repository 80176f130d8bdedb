/*
 * Handles the add-license screen according to the action parameter. For show, it writes a JSON
 * object whose node path is built from the request id and the add-license title. For submit, it
 * passes the entered key text to the license API and refreshes the session's trial period, writing
 * no response body on success. A missing or unknown action only logs a warning.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;
using System.Collections;
using WebConsole.Common.Plugins;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using Resources.Message.DPM;
using log4net;

namespace WebConsole.Dpm.WebPage
{

    public partial class Management_License_Action_AddLicenseAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        private static ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            string action;
            if ((action = Request["action"]) != null)
            {
                switch (action)
                {
                    case "show":
                        Initialize();
                        break;
                    case "submit":
                        Execute();
                        break;
                    default:
                        logger.Warn("Request[\"action\"] is error.");
                        break;
                }
            }
            else
            {
                logger.Warn("Request[\"action\"] is error.");
            }
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);
            Hashtable hashTable = new Hashtable();
            string title = Global.Title_AddLicense;
            // The title and "void(0)" go to GetNodepath along with the request id; this is the
            // only data in the show response.
            hashTable.Add("nodepath", DPMUtility.GetNodepath(Request["id"], title, "void(0)"));
            Response.Write(JsonSerializer.Instance.ToJson(hashTable));
            logger.DebugFormat("Exit : {0}.Initialize", this.GetType().Name);
        }

        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);
            string licenseKeyList = Request["licensekey"];
            // "--" is rejected like an empty value, so it never reaches AddLicenseKey. The whole
            // string is passed to the API in one call.
            if (!string.IsNullOrEmpty(licenseKeyList) && !"--".Equals(licenseKeyList))
            {
                DpmAPIManager.GetAPI(Session.SessionID).License.AddLicenseKey(licenseKeyList);
                // Runs only after AddLicenseKey returns, so an add that throws leaves the
                // session's trial period as it was.
                DPMUtility.UpdateTrialPeriodInSession();
            }
            else
            {//if licenseKeyList is null or empty, because l4j_new.js error, so throw argument error
                // Throwing here ends the request before any response body is written.
                throw InternalOperationException.ArgumentError;
            }
            logger.DebugFormat("Exit : {0}.Execute", this.GetType().Name);
        }
    }
}
