/*
 * Code-behind with an empty load handler that supplies only typed Profile and ApplicationInstance
 * accessors, which hide the base members by casting the current context's objects.
 */
using System;
using System.Web.SessionState;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public class Monitor_ScenarioExecuteErrorDetail : SSCPage, IRequiresSessionState
    {
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Reads no request data and writes nothing from code-behind.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
