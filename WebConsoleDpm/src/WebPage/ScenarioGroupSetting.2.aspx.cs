/*
 * Code-behind with an empty Page_Load; its two properties re-expose the base Profile and
 * ApplicationInstance as ProfileCommon and global_asax.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebConsole.Dpm.Util;
using ASP;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_ScenarioGroupSetting : SSCPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #region Profile

        /// <summary>
        /// 自分固有のプロファイル
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                // The cast throws InvalidCastException if the base profile object is of any type
                // other than ProfileCommon.
                return (ProfileCommon)(base.Profile);
            }
        }

        #endregion Profile

        #region ApplicationInstance
        protected new global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)(base.ApplicationInstance);
            }
        }
        #endregion

    }

}
