/*
 * Code-behind for the batch scenario assignment page; Page_Load does no work, so the class only
 * adds typed Profile and ApplicationInstance accessors over the current context.
 */
using System;
using System.Web.SessionState;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Business;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using WebConsole.Common.Util;


namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// class Resource_Group_BatchAssignScenario.
    /// </summary>
    public partial class Resource_Group_BatchAssignScenario : SSCPage, IRequiresSessionState
    {
        /// <summary>
        /// Casts Context.Profile to ProfileCommon; the cast throws InvalidCastException if the
        /// profile is of another type.
        /// </summary>
        protected ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
