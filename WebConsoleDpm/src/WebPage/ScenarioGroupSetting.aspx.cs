/*
 * Code-behind for the scenario group setting page; it keeps only typed accessors and a Page_Load
 * that performs nothing on any request.
 */
using System;
using System.Xml.Serialization;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_ScenarioGroupSetting : SSCPage
    {
        /// <summary>
        /// Replaces the base Profile with a ProfileCommon-typed one; the cast fails with
        /// InvalidCastException on any other profile type.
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
