/*
 * Code-behind with no load logic; it only exposes Context.Profile and Context.ApplicationInstance
 * through typed properties that hide the base SSCPage members.
 */
using System;
using System.Web.UI;

namespace WebConsole.Dpm.WebPage
{
    public partial class Management_User_ChangePassword : WebConsole.Dpm.Util.SSCPage
    {
        
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }
        
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
    
        }
    }
}
