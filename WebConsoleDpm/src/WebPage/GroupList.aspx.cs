/*
 * Code-behind for the group list page; its Page_Load does nothing, so the class only adds typed
 * Profile and ApplicationInstance accessors.
 */
using System;
using System.Web.SessionState;
using WebConsole.Dpm.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// class Resource_Group_GroupList.
    /// </summary>
    public class Resource_Group_GroupList : SSCPage, IRequiresSessionState
    {

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Casts Context.Profile; the cast throws if the profile is of another type.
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
    }
}
