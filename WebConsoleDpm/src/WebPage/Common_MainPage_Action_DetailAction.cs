/*
 * Resolves which detail page to show for a request and hands the request over to it on the server.
 * Page_Load resets the session's detail-view and node-path state, then takes a URL either from the
 * request itself or from the tree node selected by id, preferring the plain detail URL over the
 * action URL. The chosen URL is made application-relative and passed to Server.Transfer; an empty
 * result raises an HttpException instead.
 */
namespace WebConsole.Dpm.WebPage
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using Caltetix.Dpm;
    using Caltetix.Dpm.Model;
    using WebConsole.Common.Serialize;
    using WebConsole.Common.Util;
    using WebConsole.Dpm.Perspective;
    using WebConsole.Dpm.Util;

	public class Common_MainPage_Action_DetailAction : SSCPage, IRequiresSessionState
	{
        private static log4net.ILog logger = DpmLog.WebConsole;

        private static readonly string pageName = typeof(Common_MainPage_Action_DetailAction).Name;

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
            // Read before the session state is cleared and passed to either helper, which uses it
            // with the node's value to find the tree resource.
            object viewType = DPMUtility.GetViewTypeByCurrentPerspective();
            
            // for common
            CommonUtility.ClearDetailViewData();
            // for dpm
            DPMUtility.DeleteNodePathFromSession();
            CommonUtility.InitDetailView();
            string url = string.Empty;
            // requestUrl wins when both flags are set; with neither set, url stays empty and the
            // check below throws.
            if (!string.IsNullOrEmpty(Request["requestUrl"]))
            {
                url = this.GetDetailUrl(viewType);
            }
            else if (!string.IsNullOrEmpty(Request["requestActionUrl"]))
            {
                url = this.GetDetailActionUrl(viewType);
            }

            if (string.IsNullOrEmpty(url))
            {
                string errmsg = Resources.Messages.Msg_Error_RequestUrlNULL;
                throw new HttpException(errmsg);
            }

            // Both forms end up app-relative: "/Detail/a.aspx" and "Detail/a.aspx" each become
            // "~/Detail/a.aspx".
            if (url.StartsWith("/"))
            {
                url = "~" + url;
            }
            else
            {
                url = "~/" + url;
            }

            // Exit is logged first because Server.Transfer ends processing of this page, so
            // nothing after it would run.
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
            Server.Transfer(url);
		}

        private string GetDetailUrl(object viewType)
        {
            logger.DebugFormat("Enter : {0} :: GetDetailUrl", pageName);
            string url = string.Empty;
            if (!string.IsNullOrEmpty(Request["openUrl"]))
            {
                url = Request["openUrl"];
                // The authorization check needs a bare virtual path, so "~" is added and the query
                // is cut off: "Detail/a.aspx?id=5" is checked as "~/Detail/a.aspx", while the
                // returned url keeps its query.
                string path = url.StartsWith("/") ? "~" + url : "~/" + url;
                int queryIndex = path.IndexOf('?');
                if (queryIndex >= 0)
                {
                    path = path.Substring(0, queryIndex);
                }

                // Raises 403 when the URL authorization rules forbid a GET of that page to the
                // current user.
                if (!UrlAuthorizationModule.CheckUrlAccessForPrincipal(VirtualPathUtility.ToAbsolute(path), User, "GET"))
                {
                    throw new HttpException(403, "Access denied.");
                }
            }
            else
            {
                // Without openUrl the URL comes from the tree resource of the node selected by id;
                // an unknown id is logged and raises ResultCanotBeNull.
                SSCTreeNode node = CommonUtility.GetSelectTreeNode(Request["id"]);
                if (node == null)
                {
                    logger.WarnFormat(
                        "{0} :: GetDetailUrl, selectedNode is null, Request[\"id\"] : {1}.",
                        pageName, Request["id"] == null ? "null" : Request["id"]);
                    throw InternalOperationException.ResultCanotBeNull;
                }

                ITreeNodeResource resource = DPMTreeUtil.GetTreeResource(viewType, node.Value);
                url = resource.DetailUrl;
            }

            logger.DebugFormat("Exit : {0} :: GetDetailUrl", pageName);
            return url;
        }

        private string GetDetailActionUrl(object viewType)
        {
            logger.DebugFormat("Enter : {0} :: GetDetailActionUrl", pageName);
            string url = string.Empty;
            // A given openActionUrl is returned as it stands; otherwise the selected node's
            // resource supplies DetailActionUrl, with the same null-node handling as GetDetailUrl.
            if (!string.IsNullOrEmpty(Request["openActionUrl"]))
            {
                url = Request["openActionUrl"];
            }
            else
            {
                SSCTreeNode node = CommonUtility.GetSelectTreeNode(Request["id"]);
                if (node == null)
                {
                    logger.WarnFormat(
                        "{0} :: GetDetailActionUrl, selectedNode is null, Request[\"id\"] : {1}.",
                        pageName,
                        Request["id"] == null ? "null" : Request["id"]);
                    throw InternalOperationException.ResultCanotBeNull;
                }

                ITreeNodeResource resource = DPMTreeUtil.GetTreeResource(viewType, node.Value);
                url = resource.DetailActionUrl;
            }

            logger.DebugFormat("Exit : {0} :: GetDetailActionUrl", pageName);
            return url;
        }
    }
}
