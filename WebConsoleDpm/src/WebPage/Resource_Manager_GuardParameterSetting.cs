/*
 * A page class whose Page_Load is empty, so a request runs none of its own server-side logic. It
 * only offers the context's profile as ProfileCommon and the application as ASP.global_asax, and
 * IRequiresSessionState lets it read and write session state.
 */
namespace WebConsole.Dpm.WebPage
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using Caltetix.Dpm;
    using Caltetix.Dpm.Model;
    using Resources;
    using WebConsole.Common;
    using WebConsole.Common.Plugins;
    using WebConsole.Common.Serialize;
    using WebConsole.Common.Util;
    using WebConsole.Dpm.Business;
    using WebConsole.Dpm.Perspective;
    using WebConsole.Dpm.Util;

    public class Resource_Manager_GuardParameterSetting : SSCPage, IRequiresSessionState
	{
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Nothing happens here on load; any page behaviour comes from its markup.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
		{

        }
    }
}
