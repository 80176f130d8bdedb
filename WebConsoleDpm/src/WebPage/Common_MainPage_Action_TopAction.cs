/*
 * Handles the main page's top-bar requests by changing only session state. When the action is
 * "inittimezone" it parses the client's UTC offset and stores it in the session. Otherwise it
 * switches the session's perspective manager to the perspective named in the request. On every
 * perspective request it first clears the stored node path, and it drops the selected tree node id
 * only when the name actually differs.
 */
namespace WebConsole.Dpm.WebPage
{
    using System;
    using System.Web.SessionState;
    using Caltetix.Dpm;
    using Caltetix.Dpm.Model;
    using WebConsole.Common.Plugins;
    using WebConsole.Dpm.Util;

	public class Common_MainPage_Action_TopAction : SSCPage, IRequiresSessionState
	{
        private static log4net.ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Holds the type name, which is used only to tag the enter and exit log lines.
        /// </summary>
        private static readonly string pageName = typeof(Common_MainPage_Action_TopAction).Name;

        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            string action = Request["action"];
            // The comparison is exact and case-sensitive, so any other value, including a missing
            // action, falls through to the perspective change.
            if ("inittimezone".Equals(action))
            {
                this.InitTimeZone();
                logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
                return;
            }

            this.ChangePerspective();
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        private void ChangePerspective()
        {
            logger.DebugFormat("Enter : {0} :: ChangePerspective", pageName);
            // The node path is removed before the comparison below, so it is cleared even when the
            // requested perspective is already current.
            DPMUtility.DeleteNodePathFromSession();
            string selectedPerspective = Request["PerspectiveName"];
            IPerspectiveManager pm = Session["PerspectiveManager"] as IPerspectiveManager;
            IPerspective pers = pm.CurrentPerspective;
            // Plain string equality: asking for the current perspective returns early, and the
            // selected tree node survives.
            if (pers.Name == selectedPerspective)
            {
                logger.DebugFormat("Exit : {0} :: ChangePerspective", pageName);
                return;
            }

            // The old tree node id is discarded only on a real switch, before the manager changes
            // perspective.
            Session.Remove("selectedTreeNodeId");
            pm.ChangePerspective(selectedPerspective);
            logger.DebugFormat("Exit : {0} :: ChangePerspective", pageName);
        }

        protected void InitTimeZone()
        {
            logger.DebugFormat("Enter : {0} :: InitTimeZone", pageName);
            string offsetvalue = Request["offsetvalue"];
            // int.Parse throws if offsetvalue is absent or not an integer, and then nothing is
            // stored; for example "-60" stores -60.
            int timezoneoffset = int.Parse(offsetvalue);
            // Stored as a boxed int under "clientutcoffset" in the current request's session, the
            // same session this page's Session property reads.
            System.Web.HttpContext.Current.Session["clientutcoffset"] = timezoneoffset;
            logger.DebugFormat("Exit : {0} :: InitTimeZone", pageName);
        }
    }
}
