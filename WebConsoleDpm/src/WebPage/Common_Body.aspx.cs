/*
 * A page class that inherits SSCPage, exposes the typed profile and application instance, and does
 * nothing on load, so its markup alone forms the response.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;

namespace WebConsole.Dpm.WebPage
{

    public partial class Common_Body : SSCPage, System.Web.SessionState.IRequiresSessionState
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
