/*
 * Code-behind with an empty Page_Load; it only adds Profile and ApplicationInstance accessors that
 * cast the context objects to their typed forms.
 */
using System;

namespace WebConsole.Dpm.WebPage
{
    public partial class Manager_User_ManagementDetail : WebConsole.Dpm.Util.SSCPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        
        }
        
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }
        
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
    }
}
