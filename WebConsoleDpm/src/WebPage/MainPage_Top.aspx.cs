/*
 * Page code-behind whose Page_Load only logs entry and exit. GetTopUrl and GetBodyUrl read the
 * session's PerspectiveManager and return URLs of the current perspective's NORTH and CENTER views
 * as string arrays. Both expect the session to hold a PerspectiveManager with a current
 * perspective.
 */
using System;
using System.Web;
using System.Web.UI;
using WebConsole.Common.Plugins;
using WebConsole.Dpm.Util;
using Resources;

namespace WebConsole.Dpm.WebPage
{
    public partial class Common_MainPage_Top : SSCPage
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog logger = Caltetix.Dpm.DpmLog.WebConsole;

        /// <summary>
        /// ページ名
        /// </summary>
        private static readonly string pageName = typeof(Common_MainPage_Top).Name;

        /// <summary>
        /// ユーザプロファイルを取得する。
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)base.Context.Profile;
            }
        }

        /// <summary>
        /// アプリケーションインスタンスを取得する。
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// ページロード時に呼ばれる関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // pageName is fixed from typeof, so these logs name Common_MainPage_Top even when
            // GetType() would report a derived type.
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// 現在の画面のtopページurl取得
        /// </summary>
        /// <returns>String[]</returns>
        protected string[] GetTopUrl()
        {
            // If the session has no PerspectiveManager, the as cast yields null and reading
            // CurrentPerspective throws NullReferenceException.
            logger.DebugFormat("Enter : {0} :: GetTopUrl", pageName);

            ///遷移先ページ格納領域初期化
            string topPageUrl = string.Empty;

            //PerspectiveManagerを取得
            IPerspectiveManager manager = Session["PerspectiveManager"] as IPerspectiveManager;
            //現在の画面の識別を取得
            IPerspective lastView = manager.CurrentPerspective;

            //North領域のトップページのURLを取得
            if (lastView.Views.ContainsKey("NORTH"))
            {
                // Without a NORTH view the result is a one-element array holding an empty string,
                // i.e. [""].
                topPageUrl = lastView.Views["NORTH"].Url;
            }

            string[] strArray = new string[1] { topPageUrl };

            logger.DebugFormat("Exit : {0} :: GetTopUrl", pageName);
            //topページのURLを返す
            return strArray;
        }

        /// <summary>
        /// 現在の画面のbodyページの遷移先URLを取得
        /// </summary>
        /// <returns>String[]</returns>
        protected string[] GetBodyUrl()
        {
            // Reads the same session entry as GetTopUrl and needs the same non-null manager and
            // current perspective.
            logger.DebugFormat("Enter : {0} :: GetBodyUrl", pageName);

            ///遷移先ページ格納領域初期化
            string bodyPageUrl = string.Empty;
            string actionPageUrl = string.Empty;

            //PerspectiveManagerを取得
            IPerspectiveManager manager = Session["PerspectiveManager"] as IPerspectiveManager;

            //現在の画面の識別を取得
            IPerspective lastView = manager.CurrentPerspective;

            //Center領域のbodyページのURLを取得
            if (lastView.Views.ContainsKey("CENTER"))
            {
                // Both URLs come from the same CENTER view; without one, both entries stay empty
                // strings.
                bodyPageUrl = lastView.Views["CENTER"].Url;
                actionPageUrl = lastView.Views["CENTER"].ActionUrl;
            }

            // Index 0 is the body page URL and index 1 its action URL, e.g. [bodyUrl, actionUrl].
            string[] strArray = new string[2] { bodyPageUrl, actionPageUrl };

            logger.DebugFormat("Exit : {0} :: GetBodyUrl", pageName);
            //bodyページのURLを返す
            return strArray;
        }
    }
}
