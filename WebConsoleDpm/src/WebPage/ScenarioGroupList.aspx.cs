/*
 * Code-behind for the scenario group list page; the accessor region is empty and Page_Load does no
 * work on any request.
 */
using System;
using System.Xml.Serialization;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_ScenarioGroupList : SSCPage
    {
        /// <summary>
        /// Casts Context.Profile to ProfileCommon, hiding the base Profile; another runtime type
        /// makes the cast throw.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #region アクセッサ
        #endregion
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
