/*
 * Code-behind with an empty Page_Load, adding only typed Profile and ApplicationInstance accessors
 * that cast Context.Profile and Context.ApplicationInstance.
 */
using System;

namespace WebConsole.Dpm.WebPage
{
    public partial class Management_User_UserList : WebConsole.Dpm.Util.SSCPage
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
