/*
 * Resolves which detail page a request should show and hands execution to it on the server.
 * Page_Load first resets the detail-view data and the session's node path. It then takes the URL
 * from GetDetailUrl when requestUrl is present, or from GetDetailActionUrl when only
 * requestActionUrl is. Each getter prefers an explicit URL from the request, checked against the
 * URL authorization rules for the current user. Otherwise it uses the selected tree node's
 * resource for the current perspective's view type. The result is made app-relative and passed to
 * Server.Transfer.
 */
namespace WebConsole.Dpm.WebPage
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using WebConsole.Common.Plugins;
    using WebConsole.Dpm.Util;
    using WebConsole.Common.Serialize;
    using WebConsole.Dpm.Perspective;
    using WebConsole.Common.Util;

    using log4net;
    using Caltetix.Dpm;
    using Caltetix.Dpm.Model;

    /// <summary>
    /// 機能：
    /// 詳細画面を表示する。
    /// </summary>
    public partial class Common_MainPage_Action_DetailAction : SSCPage, IRequiresSessionState
    {
        #region 共通変数

        // ロガー
        private static ILog logger = DpmLog.WebConsole;

        // 画面名
        private static readonly string pageName = typeof(Common_MainPage_Action_DetailAction).Name;

        #endregion

        #region インスタンスメソッド

        #region protected メソッド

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

        /// <summary>
        /// 画面を描画する。
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">画面のパラメータ</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            object currentNodeViewType = DPMUtility.GetViewTypeByCurrentPerspective();
            CommonUtility.ClearDetailViewData();
            DPMUtility.DeleteNodePathFromSession();
            CommonUtility.InitDetailView();
            string detailUrl = string.Empty;

            // requestUrl and requestActionUrl only need to be non-empty; their values are not
            // used. If both are present, requestUrl wins.
            if (!string.IsNullOrEmpty(Request["requestUrl"]))
            {
                detailUrl = GetDetailUrl(currentNodeViewType);                
            }
            else if (!string.IsNullOrEmpty(Request["requestActionUrl"]))
            {
                detailUrl = GetDetailActionUrl(currentNodeViewType);                
            }
            // No usable URL ends the request with an HttpException carrying the resource message.
            if (string.IsNullOrEmpty(detailUrl))
            {
                string errorMsg = global::Resources.Messages.Msg_Error_RequestUrlNULL;
                throw new HttpException(errorMsg);
            }
            else
            {
                // Makes the URL app-relative for Server.Transfer. Both "/Detail.aspx" and
                // "Detail.aspx" become "~/Detail.aspx".
                if (detailUrl.StartsWith("/"))
                    detailUrl = "~" + detailUrl;
                else
                    detailUrl = @"~/" + detailUrl;
            }  

            // The exit log comes before the transfer, because Server.Transfer ends the current
            // request and code after it does not run.
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
            // 宛先URLのページにサーバー口Redirect  
			Server.Transfer(detailUrl);
            
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// ツリーノードの詳細Urlを取得する
        /// </summary>
        /// <param name="viewType">ビューの種類</param>
        /// <returns>詳細Url</returns>
        private string GetDetailUrl(object viewType)
        {
            logger.DebugFormat("Enter : {0} :: GetDetailUrl", pageName);
            string detailUrl = string.Empty;

            if (!string.IsNullOrEmpty(Request["openUrl"]))
            {
                // An explicit openUrl the current user may not reach ends the request with HTTP
                // 403.
                if (!CanAccessUrl(Request["openUrl"]))
                    throw new HttpException(403, "Access denied.");
                detailUrl = Request["openUrl"];
            }
            else
            {
                // Without openUrl, the node chosen by the id parameter decides the page. A missing
                // node is logged and raised as ResultCanotBeNull.
                SSCTreeNode selectedNode = CommonUtility.GetSelectTreeNode(Request["id"]);
                if (selectedNode == null)
                {
                    logger.WarnFormat("{0} :: GetDetailUrl, selectedNode is null, Request[\"id\"] : {1}.", pageName, Request["id"] == null ? "null" : Request["id"]);
                    throw Caltetix.Dpm.InternalOperationException.ResultCanotBeNull;
                }
                // The node's resource for this view type supplies DetailUrl, which may itself be
                // empty and then triggers the error in Page_Load.
                ITreeNodeResource viewResource = DPMTreeUtil.GetTreeResource(viewType, selectedNode.Value);
                detailUrl = viewResource.DetailUrl;
            }

            logger.DebugFormat("Exit : {0} :: GetDetailUrl", pageName);
            return detailUrl;
        }

        /// <summary>
        /// ツリーノードの詳細ActionUrlを取得する
        /// </summary>
        /// <param name="viewType">ビューの種類</param>
        /// <returns>詳細ActionUrl</returns>
        private string GetDetailActionUrl(object viewType)
        {
            logger.DebugFormat("Enter : {0} :: GetDetailActionUrl", pageName);
            string detailActionUrl = string.Empty;

            // Same flow as GetDetailUrl, but reads openActionUrl and the resource's
            // DetailActionUrl.
            if (!string.IsNullOrEmpty(Request["openActionUrl"]))
            {
                if (!CanAccessUrl(Request["openActionUrl"]))
                    throw new HttpException(403, "Access denied.");
                detailActionUrl = Request["openActionUrl"];
            }
            else
            {
                SSCTreeNode selectedNode = CommonUtility.GetSelectTreeNode(Request["id"]);
                if (selectedNode == null)
                {
                    logger.WarnFormat("{0} :: GetDetailActionUrl, selectedNode is null, Request[\"id\"] : {1}.", pageName, Request["id"] == null ? "null" : Request["id"]);
                    throw Caltetix.Dpm.InternalOperationException.ResultCanotBeNull;
                }
                ITreeNodeResource viewResource = DPMTreeUtil.GetTreeResource(viewType, selectedNode.Value);
                detailActionUrl = viewResource.DetailActionUrl;
            }
            logger.DebugFormat("Exit : {0} :: GetDetailActionUrl", pageName);
            return detailActionUrl;
        }

        /// <summary>
        /// 現在のユーザーが指定Urlにアクセスできるか判定する
        /// </summary>
        /// <param name="url">Url</param>
        /// <returns>アクセス可否</returns>
        private bool CanAccessUrl(string url)
        {
            // Builds an app-relative path and drops any query string, so only the path is checked.
            // For example, "Pages/A.aspx?id=1" becomes "~/Pages/A.aspx".
            string path = url.StartsWith("/") ? "~" + url : "~/" + url;
            int q = path.IndexOf('?');
            if (q >= 0)
                path = path.Substring(0, q);
            // Evaluates the configured URL authorization rules for the request's user and HTTP
            // method.
            return UrlAuthorizationModule.CheckUrlAccessForPrincipal(path, Context.User, Request.HttpMethod);
        }

        #endregion
        #endregion
    }
}
