/*
 * Code-behind for the scenario group detail page; nothing runs on load, leaving only typed
 * accessors to the profile and application.
 */
using System;
using System.Xml.Serialization;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_ScenarioGroupDetail : SSCPage
    {
        /// <summary>
        /// Hides the base Profile with a ProfileCommon cast of Context.Profile, which throws if the
        /// runtime type differs.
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
