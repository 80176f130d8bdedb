/*
 * Answers a request with one JSON object that holds three choice lists for a scenario schedule
 * control. ScenarioScheduleUtility builds each list. The lists are stored in a Hashtable under the
 * names DayOfMonthCombBox, NumThWeekCombBox and DayOfWeekCombBox, and the table is serialized
 * straight into the response.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;
using System.Collections;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.WebPage
{

    public partial class Common_CustomControl_Action_ScenarioScheduleControlAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The Hashtable keys are the names the response carries the lists under. Hashtable.Add
            // throws on a duplicate key, so each name must appear once.
            Hashtable ht = new Hashtable();

            ht.Add("DayOfMonthCombBox", ScenarioScheduleUtility.CreateDayOfMonthCombBox());
            ht.Add("NumThWeekCombBox", ScenarioScheduleUtility.CreateNumThWeekCombBox());
            ht.Add("DayOfWeekCombBox", ScenarioScheduleUtility.CreateDayOfWeekCombBox());

            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(ht));
        }
    }
}
