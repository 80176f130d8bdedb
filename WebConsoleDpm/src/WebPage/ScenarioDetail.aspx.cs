/*
 * Code-behind for the scenario detail page, made of typed accessors and an empty load handler.
 */
using System;
using System.Xml.Serialization;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_ScenarioDetail : SSCPage
    {
        /// <summary>
        /// Runs on every request of this page and does nothing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //動作不要
        }

        /// <summary>
        /// Typed ProfileCommon view of Context.Profile; the cast throws on any other profile type.
        /// </summary>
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
