/*
 * Code-behind for the page that assigns a scenario from a scenario; all request work is left to
 * the page markup, since Page_Load is empty.
 */
using System;
using System.Xml.Serialization;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_AssignScenarioFromScenario : SSCPage
    {
        /// <summary>
        /// Typed view of Context.Profile that hides the base Profile; the cast throws if the
        /// runtime profile is not a ProfileCommon.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #region ページイベント
        /// <summary>
        /// DPMにおいて、Pageのロード時に実行されるメソッドです。
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //動作不要
        }
        #endregion
    }
}
