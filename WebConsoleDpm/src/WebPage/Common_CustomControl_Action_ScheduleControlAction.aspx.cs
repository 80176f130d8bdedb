/*
 * A page class with an empty load handler that serves only its markup. Like the other console
 * pages, it exposes the request's profile and application instance under their generated types.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.WebPage
{
    public partial class Common_CustomControl_Action_ScheduleControlAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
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
        }
    }
}
