/*
 * Adds two static helpers to the folder-tree page class for writing values into script text. One
 * accepts a string only if it looks like a simple identifier. The other escapes a string for use
 * inside a JavaScript string literal.
 */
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
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Common_FolderTreeAction_GetFolderTreeDataAction
    /// </summary>
    // Partial part: holds only what the built copy (WebPage/GetFolderTreeDataAction.aspx.cs) lacks; the members both had
    // stand there once.
    public partial class Common_FolderTreeAction_GetFolderTreeDataAction : SSCPage, IRequiresSessionState
    {
        private static bool IsScriptIdentifier(string value)
        {
            // Null, empty or a leading digit fails at once, so "1abc" is rejected while "_a$" goes
            // on to the loop.
            if (string.IsNullOrEmpty(value) || char.IsDigit(value[0]))
            {
                return false;
            }
            foreach (char c in value)
            {
                // Letters and digits here include any Unicode letter or digit, not only ASCII.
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
    }
}
