/*
 * Answers a folder-tree request with JSON describing the folders or files under one path.
 * Page_Load checks the id parameter, keeps the path parameter in currentPath, asks the API object
 * kept for the session ID for share folders or share files according to the type parameter, and
 * passes the returned strings to the matching converter. Both converters turn entries into
 * SSCFolderTree nodes whose action is a javascript: URL from the GetJavascriptAction overloads, so
 * folder nodes call Common.createFolderTree with a new path and file nodes call a handler named
 * after the id. The two encoders at the end escape what goes into those URLs.
 */
using System;
using System.Web;
using System.Collections;
using WebConsole.Dpm.Util;
using System.Collections.Generic;
using Caltetix.Dpm;
using WebConsole.Common.Util;
using WebConsole.Common.Serialize;
using log4net;
using ASP;

/// <summary>
/// フォルダ、ファイルを参照するAction
/// </summary>
namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// フォルダ、ファイルを参照するActionページです。
    /// </summary>
    public partial class Common_FolderTreeAction_GetFolderTreeDataAction : SSCPage
    {
        /// <summary>
        /// Shared by all requests; pageName tags each Enter/Exit trace line with the class name.
        /// </summary>
        private static readonly ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Common_FolderTreeAction_GetFolderTreeDataAction).Name;

        #region Profile

        /// <summary>
        /// 自分固有のプロファイル
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                // The new modifier hides the base property, so code holding an SSCPage reference
                // still gets the untyped Profile; the cast throws InvalidCastException on a type
                // mismatch.
                return (ProfileCommon)(base.Profile);
            }
        }

        #endregion Profile

        #region ApplicationInstance

        protected new global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)(base.ApplicationInstance);
            }
        }

        #endregion

        #region ページロード
        /// <summary>
        /// 返るフォルダーやファイル一覧
        /// </summary>
        private string currentPath = string.Empty;

        /// <summary>
        /// パート切出し文字
        /// </summary>
        private const string flag = "\\";


        /// <summary>
        /// ページロード
        /// </summary>
        /// <param name="sender">なし</param>
        /// <param name="e">なし</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            // A missing or empty id stops the request before any remote call, because every
            // generated action embeds the id and file clicks name their handler after it.
            if (string.IsNullOrEmpty(Request["id"]))
            {
                logger.WarnFormat("{0} :: Page_Load, Request[\"id\"] is null.", pageName);
                throw InternalOperationException.ResultCanotBeNull;
            }

            // Holds the single key foldertree, which becomes the top-level property of the written
            // JSON.
            Hashtable treeValue = new Hashtable();

            // Without a path parameter currentPath stays empty; a supplied empty string is kept
            // and passed to the remote call as well.
            if (Request["path"] != null)
            {
                currentPath = Request["path"];
            }

            string[] treeList = null;

            // Only a type of folder, in any letter case, lists folders; any other value, including
            // none, takes the file branch, whose converter also handles folder, drive and ..
            // entries.
            if ("folder".Equals(Request["type"], StringComparison.OrdinalIgnoreCase))
            {
                //フォルダー
                treeList = DpmAPIManager.GetAPI(Session.SessionID).Remote.GetShareFolder(currentPath);
                // Nodes built by the folder converter only navigate; none of them selects a file.
                treeValue.Add("foldertree", ConvertPathListToFolderTree(treeList));
            }
            else
            {
                //ファイル
                treeList = DpmAPIManager.GetAPI(Session.SessionID).Remote.GetShareFile(currentPath);
                // The file converter also reads the filter parameter from the request.
                treeValue.Add("foldertree", ConvertPathListToFileTree(treeList));
            }

            // Writes the serialized table to the response.
            Response.Write(JsonSerializer.Instance.ToJson(treeValue));

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// <tree.clt の値を、フォルダーのJSON対象クラスに変換する
        /// </summary>
        /// <param name="pathList">取得したフォルダリスト情報</param>
        /// <returns>JSON対象クラス</returns>
        private SSCFolderTree ConvertPathListToFolderTree(string[] pathList)
        {
            logger.DebugFormat("Enter : {0} :: ConvertPathListToFolderTree", pageName);
            // Each tree carries currentPath alongside its nodes.
            SSCFolderTree folderTree = new SSCFolderTree();
            folderTree.currentPath = currentPath;

            // A null list yields a tree with only currentPath set and no nodes.
            if (pathList != null)
            {
                foreach (string str in pathList)
                {
                    SSCFolderTreeNode node = new SSCFolderTreeNode();
                    // The parent entry becomes a FolderUE node with no text whose action navigates
                    // with the path "..".
                    if ("..".Equals(str))
                    {
                        node.type = "FolderUE";
                        node.action = GetJavascriptAction("..");
                    }
                    else if (str.StartsWith("_") && str.IndexOf(':') == str.Length - 1)
                    {
                        //ネットワークドライブには値を設定しない
                        node = null;
                    }
                    else if (str.IndexOf(':') == str.Length - 1)
                    {
                        //ドライブ
                        node.text = str;
                        // An entry whose first colon is its last character, such as C:, is a
                        // drive; names such as _Z: with a leading underscore were caught by the
                        // previous branch and dropped from this view.
                        node.type = "Drive";
                        node.action = GetJavascriptAction(node.text);
                    }
                    else
                    {
                        //folder
                        node.text = str;
                        // Everything else is a plain folder, navigated by its own name.
                        node.type = "Folder";
                        node.action = GetJavascriptAction(node.text);
                    }
                    // A null node marks a skipped entry, so only kept entries are added, in the
                    // order the remote list returned them.
                    if (node != null)
                    {
                        folderTree.AddNode(node);
                    }
                }
            }
            logger.DebugFormat("Exit : {0} :: ConvertPathListToFolderTree", pageName);
            return folderTree;
        }


        /// <summary>
        /// <tree.clt の値を、フォルダーのJSON対象クラスに変換する
        /// </summary>
        /// <param name="pathList">取得したフォルダリスト情報</param>
        /// <returns>JSON対象クラス</returns>
        private SSCFolderTree ConvertPathListToFileTree(string[] pathList)
        {
            logger.DebugFormat("Enter : {0} :: ConvertPathListToFileTree", pageName);
            SSCFolderTree folderTree = new SSCFolderTree();
            folderTree.currentPath = currentPath;

            if (pathList != null)
            {
                // Stays null without a filter, and the options argument of each action then
                // becomes the literal null.
                string options = null;

                string[] arrFilter = null;
                // With a filter, its split pieces decide which files are shown, and the encoded
                // raw filter is embedded in every navigation action as options.
                if (!string.IsNullOrEmpty(Request["filter"]))
                {
                    //フィルター
                    arrFilter = CommonUtility.StringSplit(Request["filter"]);
                    options = string.Format("{{filter:'{0}'}}", EncodeJsString(Request["filter"]));
                }

                foreach (string str in pathList)
                {
                    SSCFolderTreeNode node = new SSCFolderTreeNode();
                    if ("..".Equals(str))
                    {
                        node.type = "FolderUE";
                        node.action = GetJavascriptAction("..", options);
                    }
                    else if (str.StartsWith("_") && str.IndexOf(':') == str.Length - 1)
                    {
                        // Unlike the folder view, a network drive is kept here, shown without its
                        // leading underscore, so _Z: appears and navigates as Z:.
                        node.text = str.Substring(1);
                        node.type = "NetworkDrive";
                        node.action = GetJavascriptAction(node.text, options);
                    }
                    else if (str.IndexOf(':') == str.Length - 1)
                    {
                        //ドライブ
                        node.text = str;
                        // Reached only by colon-ended names without the underscore, because the
                        // network-drive check runs first.
                        node.type = "Drive";
                        node.action = GetJavascriptAction(node.text, options);
                    }
                    else if (str.IndexOf("/") != -1)
                    {
                        //フォルダー、クリックしない
                        node.text = str;
                        // Entries containing a slash are folders; the slash stays in the displayed
                        // text but is removed from the navigation path, so docs/ is shown as docs/
                        // and opens docs.
                        node.type = "Folder";
                        node.action = GetJavascriptAction(node.text.Replace("/", string.Empty), options);
                    }
                    else if (arrFilter != null && arrFilter.Length > 0)
                    {
                        //ファイル
                        bool isWrite = false;

                        // A file is kept only when its name ends with one of the filter pieces,
                        // ignoring case; if the pieces are .xml and .txt, a.XML is kept and a.log
                        // is dropped.
                        foreach (string strFilter in arrFilter)
                        {
                            if (str.EndsWith(strFilter, StringComparison.OrdinalIgnoreCase))
                            {
                                node.text = str;
                                node.type = "File";
                                // The handler name is the id reduced to identifier characters
                                // followed by ClickFile, so id tree-1 gives
                                // tree1ClickFile('a.xml'); single quotes in the file name are
                                // backslash-escaped to stay inside the string literal.
                                node.action = string.Format("javascript:{0}ClickFile('{1}');", EncodeJsIdentifier(Request["id"]), str.Replace("'", "\\'"));
                                isWrite = true;
                                // Stops at the first matching piece so the node is filled only
                                // once.
                                break;
                            }
                        }

                        if (!isWrite)
                        {
                            // No piece matched, so the file is left out of the tree.
                            node = null;
                        }
                    }
                    else
                    {
                        //それ以外はクリックすると、ファイルを選択する
                        node.text = str;
                        // Without a filter every remaining entry becomes a selectable file.
                        node.type = "File";
                        node.action = string.Format("javascript:{0}ClickFile('{1}');", EncodeJsIdentifier(Request["id"]), str.Replace("'", "\\'"));
                    }

                    if (node != null)
                    {
                        folderTree.AddNode(node);
                    }
                }
            }

            logger.DebugFormat("Exit : {0} :: ConvertPathListToFileTree", pageName);
            return folderTree;
        }

        /// <summary>
        /// js対象パス生成
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>パースした文字列</returns>
        private string GetJavascriptAction(string path)
        {
            // Navigation action without options, taking id and type from the request; this class
            // always passes null for width and height.
            return GetJavascriptAction(Request["id"], path, Request["type"], null, null, null);
        }

        /// <summary>
        /// js対象パス生成
        /// </summary>
        /// <param name="path">パス</param>
        /// <param name="options">追加設定</param>
        /// <returns>パースした文字列</returns>
        private string GetJavascriptAction(string path, string options)
        {
            // Same as the overload above, but carrying the options literal built from the filter.
            return GetJavascriptAction(Request["id"], path, Request["type"], null, null, options);
        }

        /// <summary>
        /// js対象パス生成
        /// </summary>
        /// <param name="id">要素固有のid</param>
        /// <param name="path">パス</param>
        /// <param name="type">フォルダが開くのは、FILEが選択できるのは</param>
        /// <param name="width">なし</param>
        /// <param name="height">なし</param>
        /// <param name="options">追加設定</param>
        /// <returns>パースした文字列</returns>
        private string GetJavascriptAction(string id, string path, string type, string width, string height, string options)
        {
            logger.DebugFormat("Enter : {0} :: GetJavascriptAction", pageName);
            // Collects the six arguments in the order of the format string at the end.
            List<string> parameters = new List<string>();
            // The id is escaped here and quoted by the format string itself, not by
            // AddParameterToList.
            parameters.Add(EncodeJsString(id));

            if (path != null)
            {
                // The path does not go through EncodeJsString; & is replaced first so the
                // ampersands of the entities added next are not encoded again, and a quote becomes
                // \', so a'b turns into a\'b.
                path = path.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "\\'");
            }
            // A null or empty path becomes the bare literal null.
            AddParameterToList(path, ref parameters);

            // An absent type encodes to null and so also becomes the literal null.
            AddParameterToList(EncodeJsString(type), ref parameters);
            AddParameterToList(width, ref parameters);
            AddParameterToList(height, ref parameters);

            // Options are inserted unquoted as a raw object literal, and missing options become
            // null.
            if (string.IsNullOrEmpty(options))
            {
                options = "null";
            }
            parameters.Add(options);

            logger.DebugFormat("Exit : {0} :: GetJavascriptAction", pageName);
            // For example id t1, path C:, type folder and no options give
            // javascript:Common.createFolderTree('t1','C:','folder',null,null,null);.
            return string.Format("javascript:Common.createFolderTree('{0}',{1},{2},{3},{4},{5});", parameters.ToArray());
        }

        /// <summary>
        /// パラメーターをリストに追加する
        /// </summary>
        /// <param name="parameter">追加するパラメーターオブジェクト</param>
        /// <param name="parameters">パラメーター配列</param>
        private void AddParameterToList(string parameter, ref List<string> parameters)
        {
            logger.DebugFormat("Enter : {0} :: AddParameterToList", pageName);
            // Null and empty both become the unquoted JavaScript null; any other value is wrapped
            // in single quotes as is, so any escaping has to happen before the call.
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

        /// <summary>
        /// JavaScript文字列リテラル用にエンコードする
        /// </summary>
        /// <param name="value">対象文字列</param>
        /// <returns>エンコードした文字列</returns>
        private static string EncodeJsString(string value)
        {
            // Null passes through, and AddParameterToList then turns it into the literal null.
            if (value == null)
            {
                return null;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (char.IsLetterOrDigit(c) || c == '.' || c == '_' || c == '-' || c == ',' || c == ' ')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// JavaScript識別子に使える文字のみを残す
        /// </summary>
        /// <param name="value">対象文字列</param>
        /// <returns>識別子用文字列</returns>
        private static string EncodeJsIdentifier(string value)
        {
            if (value == null)
            {
                return null;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                // Other characters are dropped rather than escaped, so my-tree.1 becomes mytree1,
                // and an id with none of the kept characters yields an empty string.
                if (char.IsLetterOrDigit(c) || c == '_' || c == '$')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        #endregion ページロード
    }
}
