/*
 * Returns one JSON object with three scenario schedule combo box definitions from
 * ScenarioScheduleUtility: day of month, numbered week and day of week. The request is not
 * inspected, so the output does not vary per call.
 */
using System;
using System.Collections;
using System.Web.SessionState;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public class Common_CustomControl_Action_ScenarioScheduleControlAction : SSCPage, IRequiresSessionState
    {
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Keys start with a capital letter, unlike the auto-update action's keys, and lookups
            // are case-sensitive.
            Hashtable table = new Hashtable();
            table.Add("DayOfMonthCombBox", ScenarioScheduleUtility.CreateDayOfMonthCombBox());
            table.Add("NumThWeekCombBox", ScenarioScheduleUtility.CreateNumThWeekCombBox());
            table.Add("DayOfWeekCombBox", ScenarioScheduleUtility.CreateDayOfWeekCombBox());
            // The whole table is serialized in one write, and nothing else is written to the
            // response from here.
            Response.Write(JsonSerializer.Instance.ToJson(table));
        }
    }
}
