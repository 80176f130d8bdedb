/*
 * Supplies the main page's frame addresses from the current perspective that the session stores
 * under "PerspectiveManager". Page_Load only logs. Each protected method reads the session's
 * perspective manager afresh on every call and returns string arrays, using empty strings where a
 * view is absent.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;
using WebConsole.Common.Plugins;
using log4net;

namespace WebConsole.Dpm.WebPage
{

    public partial class Common_MainPage_Top : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        private static ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        private static readonly string pageName = typeof(Common_MainPage_Top).Name;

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
            logger.InfoFormat("Enter : {0} :: Page_Load",pageName);
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        protected string[] GetTopUrl()
        {
            logger.DebugFormat("Enter : {0} :: GetTopUrl",pageName);
            // Requires the session to hold an IPerspectiveManager under this key. If the entry is
            // absent or of another type, the as-cast gives null and the next line throws
            // NullReferenceException.
            IPerspectiveManager manager = Session["PerspectiveManager"] as IPerspectiveManager;
            IPerspective perpective = manager.CurrentPerspective;
            string urlTop = string.Empty;
            // A perspective without a NORTH view yields a one-element array holding an empty
            // string, never null.
            if (perpective.Views.ContainsKey("NORTH"))
            {
                urlTop = perpective.Views["NORTH"].Url;
            }
            string[] url = { urlTop };
            logger.DebugFormat("Exit : {0} :: GetTopUrl",pageName);
            return url;
        }

        protected string[] GetBodyUrl()
        {
            logger.DebugFormat("Enter : {0} :: GetBodyUrl",pageName);
            IPerspectiveManager manager = Session["PerspectiveManager"] as IPerspectiveManager;
            IPerspective perpective = manager.CurrentPerspective;
            // Element 0 holds the CENTER view's Url and element 1 its ActionUrl. Both stay empty
            // when there is no CENTER view, so the array always has two entries.
            string[] url = { string.Empty, string.Empty };
            if (perpective.Views.ContainsKey("CENTER"))
            {
                url[0] = perpective.Views["CENTER"].Url;
                url[1] = perpective.Views["CENTER"].ActionUrl;
            }
            logger.DebugFormat("Exit : {0} :: GetBodyUrl",pageName);
            return url;
        }
    }
}
