using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using log4net;
using ASP;
using Caltetix.Dpm;
using WebConsole.Common;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Resource_Computer_ComputerFileExecute
    /// </summary>
    public class Resource_Computer_ComputerFileExecute : SSCPage, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// read-only property to get strongly-typed profile object
        /// </summary>
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        /// <summary>
        /// read-only property to get strongly-typed ApplicationInstance object
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get { return (global_asax)Context.ApplicationInstance; }
        }
    }
}
