/*
 * Switches the session's current perspective, or records the client's UTC offset when the action
 * is inittimezone. ChangePerspective always clears the stored node path. When the requested
 * PerspectiveName differs from the current name, it also removes the selected tree node id before
 * asking the perspective manager to switch. Nothing is written to the response.
 */
namespace WebConsole.Dpm.WebPage
{
    using System;
    using System.Web.SessionState;
    using WebConsole.Common.Plugins;
    using WebConsole.Dpm.Util;
    using log4net;
    using Caltetix.Dpm;
    using WebConsole.Common.Util;

    /// <summary>
    /// 画面描画に使用するビューの切り替え。
    /// </summary>
    public partial class Common_MainPage_Action_TopAction : SSCPage, IRequiresSessionState
    {
        #region 共通変数
        
        // ロガー
        private static ILog logger = DpmLog.WebConsole;
       
        // 画面名
        private static readonly string pageName = typeof(Common_MainPage_Action_TopAction).Name;

        #endregion

        #region インスタンスメソッド

        #region protected メソッド

        /// <summary>
        /// 画面を描画する。
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">画面のパラメータ</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            string action = Request["action"];

            // inittimezone is handled alone and skips the perspective change.
            if ("inittimezone".Equals(action))
            {
                InitTimeZone();
                logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
                return;
            }           

            ChangePerspective();
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);                       
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// パースペクティブを切り替える。
        /// </summary>
        private void ChangePerspective()
        {
            logger.DebugFormat("Enter : {0} :: ChangePerspective", pageName);
            // The node path is cleared even when the perspective stays the same.
            DPMUtility.DeleteNodePathFromSession();
            
            string perspectiveName = Request["PerspectiveName"];

            // A missing perspective manager in the session makes the next line throw
            // NullReferenceException.
            IPerspectiveManager aPManager = Session["PerspectiveManager"] as IPerspectiveManager; 
            IPerspective currentPerspective = aPManager.CurrentPerspective; 

            // Requesting the current perspective changes nothing and keeps the selected tree node
            // id.
            if (currentPerspective.Name == perspectiveName) 
            { 
                logger.DebugFormat("Exit : {0} :: ChangePerspective", pageName);
                return;  
            }

            // The old selection is dropped only when actually switching, since it refers to the
            // previous perspective's tree.
            Session.Remove("selectedTreeNodeId"); 

            aPManager.ChangePerspective(perspectiveName);
            logger.DebugFormat("Exit : {0} :: ChangePerspective", pageName);     
        }

        /// <summary>
        /// Timezone Info Get
        /// </summary>
        protected void InitTimeZone()
        {
            logger.DebugFormat("Enter : {0} :: InitTimeZone", pageName);
            string offsetValue = Request["offsetvalue"];
            // int.Parse throws when offsetvalue is missing or not an integer, so nothing is stored
            // in that case.
            int offset = int.Parse(offsetValue);
            System.Web.HttpContext.Current.Session["clientutcoffset"] = offset;

            logger.DebugFormat("Exit : {0} :: InitTimeZone", pageName);
        }

        #endregion

        #endregion

        #region フィールド
     
        /// <summary>
        /// Profileオブジェクトを取得する。
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        /// <summary>
        /// ApplicationInstanceオブジェクトを取得する。
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        #endregion
    }
}
