/*
 * Five page classes that each inherit SSCPage, ask for read-write session state through
 * IRequiresSessionState, and run no code of their own on load. Their output comes only from their
 * markup: nothing is fetched, changed or written here. Each class re-exposes the request's
 * application instance and profile under the types ASP.NET generates for global.asax and the
 * profile, so page code can use them without casting at each use.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;

namespace WebConsole.Dpm.WebPage
{

    public partial class Resource_Computer_ComputerGroup : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
       /// <summary>
       /// Empty, so a request to this page runs nothing beyond what the SSCPage base does.
       /// </summary>
       protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The new modifier hides the inherited Page.ApplicationInstance. The running application
        /// object is cast to the generated global_asax type, so the cast throws
        /// InvalidCastException if the object is of another type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Same pattern for the profile: Context.Profile is cast to the generated ProfileCommon,
        /// which gives typed access to the profile properties.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }


   }

    public partial class Resource_Computer_ComputerFileSystem : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }
    }

    public partial class Resource_Computer_HotFixServicePack : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }
    }

    public partial class Resource_Computer_ComputerFileUpLoad : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }
    }

    public partial class Resource_Computer_ScenarioExecuteConfirm : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }
    }
}
