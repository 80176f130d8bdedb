/*
 * A page class that inherits the session-aware SSCPage, exposes the typed profile and application
 * instance, and leaves Page_Load empty. It therefore serves only its markup.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;
using WebConsole.Common.Util;
using WebConsole.Common.Serialize;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Plugins;
using WebConsole.Common;

namespace WebConsole.Dpm.WebPage
{
    public partial class Management_ManagerServer_ManagerServerDetail : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        /// <summary>
        /// Empty: no data is prepared or written on load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
