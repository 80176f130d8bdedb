/*
 * Code-behind whose only members are the typed Profile and ApplicationInstance accessors and an
 * empty load handler.
 */
using System;
using System.Web.SessionState;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public class Common_CustomControl_Action_ScheduleControlAction : SSCPage, IRequiresSessionState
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
