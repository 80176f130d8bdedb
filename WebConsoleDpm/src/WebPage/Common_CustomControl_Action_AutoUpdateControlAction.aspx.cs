/*
 * Returns, as one JSON object, all the choice lists the automatic-update control uses. Each list
 * is built from AutoUpdateUtility and stored under its own key. The two hour-range lists are the
 * exception: the local CreateAuHoursCombBoxTo builds them from AutoUpdateUtility's two hour
 * arrays. Nothing is read from the request, so every call gives the same lists.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;
using System.Collections;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.WebPage
{

    public partial class Common_CustomControl_Action_AutoUpdateControlAction : SSCPage, System.Web.SessionState.IRequiresSessionState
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
            Hashtable ht = new Hashtable();
            ht.Add("autoUpdateCombBox", AutoUpdateUtility.CreateAutoUpdateCombBox());
            ht.Add("autoUpdateTimeCombBox", AutoUpdateUtility.CreateAutoUpdateTimeCombBox());
            ht.Add("auHoursCombBox", AutoUpdateUtility.CreateAuHoursCombBox());
            // The from and to lists come from the same builder and differ only in the id passed
            // in. Both offer identical entries, and the id tells the two controls apart.
            ht.Add("auHoursCombBoxFrom", CreateAuHoursCombBoxTo("auHoursCombBoxFrom"));
            ht.Add("auHoursCombBoxTo", CreateAuHoursCombBoxTo("auHoursCombBoxTo"));
            ht.Add("auApplayTimingCombBox", AutoUpdateUtility.CreateAuApplyTimingCombBox());
            ht.Add("auRetryCountCombBox", AutoUpdateUtility.CreateAuRetryCountCombBox());
            ht.Add("auRetryIntervalCombBox", AutoUpdateUtility.CreateAuRetryIntervalCombBox());
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(ht));
        }

        /// <summary>
        /// Pairs each entry of GetAuHoursArray with the entry of GetAuHoursArrayShort at the same
        /// position, so the two arrays must match in length and order. The id is passed through to
        /// CreateActionCombBox.
        /// </summary>
        public SSCMenu CreateAuHoursCombBoxTo(string id)
        {
            string[] menu = AutoUpdateUtility.GetAuHoursArray();
            string[] value = AutoUpdateUtility.GetAuHoursArrayShort();
            return WebConsole.Common.Util.CommonUtility.CreateActionCombBox(id, menu, value);
        }
    }
}
