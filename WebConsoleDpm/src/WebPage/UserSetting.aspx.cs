/*
 * Code-behind that does nothing on load; it only hides the base Profile and ApplicationInstance
 * with accessors cast to their typed forms.
 */
using System;

namespace WebConsole.Dpm.WebPage
{
    public partial class Management_User_UserSetting : WebConsole.Dpm.Util.SSCPage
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
