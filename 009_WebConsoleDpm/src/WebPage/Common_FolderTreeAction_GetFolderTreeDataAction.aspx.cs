using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using log4net;
using ASP;
using Caltetix.Dpm;
using WebConsole.Common;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Guard;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.UICompornent;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Common_FolderTreeAction_GetFolderTreeDataAction
    /// </summary>
    public class Common_FolderTreeAction_GetFolderTreeDataAction : SSCPage, IRequiresSessionState
    {
        /// <summary>
        /// read-only property to get strongly-typed profile object
        /// </summary>
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        /// <summary>
        /// read-only property to get strongly-typed ApplicationInstance object
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get { return (global_asax)Context.ApplicationInstance; }
        }

        private const string flag = "\\";

        private string currentPath = string.Empty;
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Common_FolderTreeAction_GetFolderTreeDataAction).Name;

        /// <summary>
        /// Page load event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            if (string.IsNullOrEmpty(Request["id"]))
            {
                logger.WarnFormat("{0} :: Page_Load, Request[\"id\"] is null.", pageName);
                throw Caltetix.Dpm.InternalOperationException.ResultCanotBeNull;
            }

            if (!IsScriptIdentifier(Request["id"]))
            {
                logger.WarnFormat("{0} :: Page_Load, Request[\"id\"] is not a valid script name.", pageName);
                throw Caltetix.Dpm.InternalOperationException.ResultCanotBeNull;
            }

            Hashtable dataSource = new Hashtable();

            if (Request["path"] != null)
            {
                currentPath = Request["path"];
            }

            string[] pathList = null;
            if ("folder".Equals(Request["type"], StringComparison.OrdinalIgnoreCase))
            {
                pathList = DpmAPIManager.GetAPI(Session.SessionID).Remote.GetShareFolder(currentPath);
                dataSource.Add("foldertree", ConvertPathListToFolderTree(pathList));
            }
            else
            {
                pathList = DpmAPIManager.GetAPI(Session.SessionID).Remote.GetShareFile(currentPath);
                dataSource.Add("foldertree", ConvertPathListToFileTree(pathList));
            }

            Response.Write(JsonSerializer.Instance.ToJson(dataSource));

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        private SSCFolderTree ConvertPathListToFolderTree(string[] pathList)
        {
            logger.DebugFormat("Enter : {0} :: ConvertPathListToFolderTree", pageName);

            SSCFolderTree folder = new SSCFolderTree();
            folder.currentPath = currentPath;

            if (pathList != null)
            {
                foreach (string path in pathList)
                {
                    SSCFolderTreeNode node = new SSCFolderTreeNode();

                    if ("..".Equals(path))
                    {
                        node.type = "FolderUE";
                        node.action = GetJavascriptAction("..");
                    }
                    else if (path.StartsWith("_") && path.IndexOf(':') == path.Length - 1)
                    {
                        // do nothing
                    }
                    else if (path.IndexOf(':') == path.Length - 1)
                    {
                        node.text = path;
                        node.type = "Drive";
                        node.action = GetJavascriptAction(node.text);
                    }
                    else
                    {
                        node.text = path;
                        node.type = "Folder";
                        node.action = GetJavascriptAction(node.text);
                    }
                    folder.AddNode(node);
                }
            }

            logger.DebugFormat("Exit : {0} :: ConvertPathListToFolderTree", pageName);

            return folder;
        }

        private SSCFolderTree ConvertPathListToFileTree(string[] pathList)
        {
            logger.DebugFormat("Enter : {0} :: ConvertPathListToFileTree", pageName);

            SSCFolderTree folder = new SSCFolderTree();
            folder.currentPath = currentPath;

            if (pathList != null)
            {
                string options = null;
                string[] filters = null;
                if (!string.IsNullOrEmpty(Request["filter"]))
                {
                    filters = CommonUtility.StringSplit(Request["filter"]);
                    options = string.Format("{{filter:'{0}'}}", EncodeScriptString(Request["filter"]));
                }

                foreach (string path in pathList)
                {
                    SSCFolderTreeNode node = new SSCFolderTreeNode();

                    if ("..".Equals(path))
                    {
                        node.type = "FolderUE";
                        node.action = GetJavascriptAction("..", options);
                    }
                    else if (path.StartsWith("_") && path.IndexOf(':') == path.Length - 1)
                    {
                        node.text = path.Substring(1);
                        node.type = "NetworkDrive";
                        node.action = GetJavascriptAction(node.text, options);
                    }
                    else if (path.IndexOf(':') == path.Length - 1)
                    {
                        node.text = path;
                        node.type = "Drive";
                        node.action = GetJavascriptAction(node.text, options);
                    }
                    else if (path.IndexOf('/') != -1)
                    {
                        node.text = path;
                        node.type = "Folder";
                        node.action = GetJavascriptAction(node.text.Replace("/", string.Empty), options);
                    }
                    else if (filters != null && filters.Length > 0)
                    {
                        bool breakFlag = false;
                        foreach (string filter in filters)
                        {
                            if (path.EndsWith(filter, StringComparison.OrdinalIgnoreCase))
                            {
                                node.text = path;
                                node.type = "File";
                                node.action = string.Format("javascript:{0}ClickFile('{1}');", Request["id"], path.Replace("'", "\\'"));
                                breakFlag = true;
                                break;
                            }
                        }

                        if (!breakFlag)
                        {
                            node = null;
                        }
                    }
                    else
                    {
                        node.text = path;
                        node.type = "File";
                        node.action = string.Format("javascript:{0}ClickFile('{1}');", Request["id"], path.Replace("'", "\\'"));
                    }

                    if (node != null)
                    {
                        folder.AddNode(node);
                    }
                }
            }

            logger.DebugFormat("Exit : {0} :: ConvertPathListToFileTree", pageName);

            return folder;
        }

        private string GetJavascriptAction(string path)
        {
            return GetJavascriptAction(Request["id"], path, Request["type"], null, null, null);
        }

        private string GetJavascriptAction(string path, string options)
        {
            return GetJavascriptAction(Request["id"], path, Request["type"], null, null, options);
        }

        private string GetJavascriptAction(string id, string path, string type, string width, string height, string options)
        {
            logger.DebugFormat("Enter : {0} :: GetJavascriptAction", pageName);

            List<string> values = new List<string>();
            values.Add(id);

            if (path != null)
            {
                path = path.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\'", @"\'");
            }
            AddParameterToList(path, ref values);
            AddParameterToList(type, ref values);
            AddParameterToList(width, ref values);
            AddParameterToList(height, ref values);

            if (string.IsNullOrEmpty(options))
            {
                options = "null";
            }
            values.Add(options);

            logger.DebugFormat("Exit : {0} :: GetJavascriptAction", pageName);

            return
                string.Format("javascript:Common.createFolderTree('{0}',{1},{2},{3},{4},{5});",
                values.ToArray());
        }

        private static bool IsScriptIdentifier(string value)
        {
            if (string.IsNullOrEmpty(value) || char.IsDigit(value[0]))
            {
                return false;
            }
            foreach (char c in value)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '$')
                {
                    return false;
                }
            }
            return true;
        }

        private static string EncodeScriptString(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value).Replace("%", "\\u0025");
        }

        private void AddParameterToList(string parameter, ref List<string> parameters)
        {
            logger.DebugFormat("Enter : {0} :: AddParameterToList", pageName);

            if (string.IsNullOrEmpty(parameter))
            {
                parameter = "null";
            }
            else
            {
                parameter = string.Format("'{0}'", parameter);
            }
            parameters.Add(parameter);

            logger.DebugFormat("Exit : {0} :: AddParameterToList", pageName);
        }
    }
}
