/*
 * Base page for the console: before load it rejects requests that lack a login credential or come
 * from a duplicated logon, and on any unhandled error it either ignores a thread abort, logs the
 * user out, or turns the error into JSON or a redirect to the 500 page. Errors pass through the
 * shared SSCExceptionHandler instance, where Page_Error pushes one and ExitSSCExceptionByJson
 * drains and clears it. Resource lookups try product-specific texts first and return quotes as
 * HTML entities. It also derives a license value from the active server's product kind and the
 * account type, and builds validator and script markup from the page's own path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.UI;
using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.Util
{
    // Util/SSCPage.WebServerVersion.cs is a partial part holding GetWebServerVersionString.
    public partial class SSCPage : Page
    {
        /// <summary>
        /// Shared by all instances. pageName is always "SSCPage", even in derived pages, because it
        /// comes from typeof(SSCPage) and not from the runtime type, so log lines do not show which
        /// page was running.
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(SSCPage).Name;

        /// <summary>
        /// Page_Error passes this action code to DPMUtility.ConvertToClientException. Whatever
        /// value is set when the error occurs is the one attached, and it stays null if it was
        /// never set.
        /// </summary>
        private string currentActionCode;

        public string CurrentActionCode
        {
            get
            {
                return currentActionCode;
            }
            set
            {
                currentActionCode = value;
            }
        }

        /// <summary>
        /// The user's profile (pages that declare their own Profile read this one as base.Profile).
        /// </summary>
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        /// <summary>
        /// The application object of this request (pages cast it to ASP.global_asax).
        /// </summary>
        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        /// <summary>
        /// Recomputed on every read and never cached, so it follows changes to the active server or
        /// account type within the session.
        /// </summary>
        public int CurrentLicenseValue
        {
            get
            {
                return GetCurrentLicenseValue();
            }
        }

        private int GetCurrentLicenseValue()
        {
            // These defaults are kept when a kind is not recognised: 1 for the product and 16 for
            // the account. An unknown combination therefore yields 17, the same as Standard plus
            // User.
            int productValue = 1;
            int accountValue = 16;
            // Reads the active server of the API registered under this session ID, so it needs a
            // live HTTP session and an API already set up for it.
            IDpmManagerInfo activeServer = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer;
            switch (activeServer.DpmType)
            {
                // The server's kind (Windows/Linux, under any of its names) counts as Standard.
                case DpmKind.WinLinux:
                case DpmKind.Standard:
                    productValue = 1;
                    break;
                case DpmKind.Enterprise:
                    productValue = 2;
                    break;
                default:
                    logger.WarnFormat("{0} :: GetCurrentLicenseValue, invalid DpmKind : {1}.", pageName, CommonUtility.ConvertEnumTypeToString(activeServer.DpmType));
                    break;
            }

            switch (LogOnManager.AccountType)
            {
                case Authoritykind.Administrator:
                    accountValue = 4;
                    break;
                // The middle tier is the power user (Operator names the general user elsewhere).
                case Authoritykind.PowerUser:
                    accountValue = 8;
                    break;
                case Authoritykind.User:
                    accountValue = 16;
                    break;
                default:
                    logger.WarnFormat("{0} :: GetCurrentLicenseValue, invalid AccountType : {1}.", pageName, CommonUtility.ConvertEnumTypeToString(LogOnManager.AccountType));
                    break;
            }
            // Product values are 1 or 2 and account values are 4, 8 or 16, so every sum is
            // distinct: Standard/Administrator 5, Enterprise/Administrator 6, Standard/Operator 9,
            // Enterprise/Operator 10, Standard/User 17, Enterprise/User 18.
            return productValue + accountValue;
        }

        /// <summary>
        /// Runs before Load on each request. A failing check throws UnauthorizedAccessException,
        /// which Page_Error turns into a logout, so page code never runs for such a request.
        /// </summary>
        protected void Page_PreLoad(object sender, EventArgs e)
        {
            // The expiry is one second in the past, so the response is already stale.
            // SetValidUntilExpires(true) makes the output cache keep that expiry even when the
            // client sends cache-control headers.
            Response.Cache.SetExpires(DateTime.Now.AddSeconds(-1));
            Response.Cache.SetCacheability(HttpCacheability.Public);
            Response.Cache.SetValidUntilExpires(true);

            // Both sides are lower-cased, so the comparison ignores case. For an application at
            // /WebConsole, a request to /WebConsole/Login.aspx gives "/webconsole/login.aspx",
            // which equals the lowered absolute login URL.
            string requestPath = HttpContext.Current.Request.Url.LocalPath.ToLower();
            string loginUrl = VirtualPathUtility.ToAbsolute("~/Login.aspx");
            string loginActionUrl = VirtualPathUtility.ToAbsolute(LoginAction.VIRTUAL_ACTIONURL);
            // The login page and login action are exempt only from the missing-credential check. A
            // duplicate logon for this session ID is rejected on every page, including those two.
            if ((HttpContext.Current.Session["DPMLoginCredential"] == null
                    && !loginUrl.ToLower().Equals(requestPath)
                    && !loginActionUrl.ToLower().Equals(requestPath))
                || DpmAPIManager.IsDuplicateLogOn(HttpContext.Current.Session.SessionID))
            {
                throw new UnauthorizedAccessException();
            }
        }

        /// <summary>
        /// Writes straight into the response, so the tag appears wherever this is called in the
        /// markup. It emits the IE=8 compatibility tag only when the value read contains
        /// "trident/7.0" at an index above zero; a match at the very start does not count.
        /// </summary>
        protected void init_Meta()
        {
            HttpBrowserCapabilities browser = Request.Browser;
            object userAgent = browser.Capabilities[""];
            if (userAgent != null && userAgent.ToString().ToLower().IndexOf("trident/7.0") > 0)
            {
                Response.Write("<meta http-equiv='x-ua-compatible' content='IE=8' />");
            }
        }

        public void Page_Error(object sender, EventArgs e)
        {
            logger.DebugFormat("Enter : {0} :: Page_Error", pageName);
            // With no recorded error there is nothing to handle, and the request continues
            // unchanged.
            Exception ex = Server.GetLastError();
            if (ex == null)
            {
                logger.DebugFormat("Exit : {0} :: Page_Error because exception is null", pageName);
                return;
            }
            // Response.End and Response.Redirect(url, true) abort the thread, including the calls
            // inside ExitSSCExceptionByJson. Clearing the abort here keeps those calls from being
            // reported as errors.
            if (ex is ThreadAbortException)
            {
                Server.ClearError();
                return;
            }
            // Raised by Page_PreLoad. This path only logs out and clears the error; it produces no
            // JSON and no error page.
            if (ex is UnauthorizedAccessException)
            {
                LogOnManager.DPMLogout();
                Server.ClearError();
                logger.DebugFormat("Exit : {0} :: Page_Error because UnauthorizedAccessException", pageName);
                return;
            }
            // Every other error is converted using the current action code and queued. ClearError
            // has to run before ExitSSCExceptionByJson, because that call ends the response.
            SSCExceptionHandler.Instance.Push(DPMUtility.ConvertToClientException(CurrentActionCode, ex));
            Server.ClearError();
            ExitSSCExceptionByJson();
        }

        /// <summary>
        /// Hides Page.GetGlobalResourceObject for callers typed as SSCPage. It tries the class name
        /// mapped by MessageUtil.GetMessageNameByProduct first and falls back to the plain class
        /// name when that resource is missing or lacks the key. If both fail it logs a warning, and
        /// it escapes quotes in the result. Calls made through a Page-typed reference still reach
        /// the base method.
        /// </summary>
        public new object GetGlobalResourceObject(string className, string resourceKey)
        {
            object resource = null;
            try
            {
                resource = base.GetGlobalResourceObject(MessageUtil.GetMessageNameByProduct(className), resourceKey);
            }
            catch (MissingManifestResourceException)
            {
                resource = base.GetGlobalResourceObject(className, resourceKey);
            }
            if (resource == null)
            {
                resource = base.GetGlobalResourceObject(className, resourceKey);
            }
            if (resource == null)
            {
                logger.WarnFormat("key {0} is not exist.", resourceKey);
            }
            return converQuotation(resource);
        }

        /// <summary>
        /// Uses the same fallback order and escaping as the two-argument overload, and passes
        /// objType and propName through to every lookup.
        /// </summary>
        public new object GetGlobalResourceObject(string className, string resourceKey, Type objType, string propName)
        {
            object resource = null;
            try
            {
                resource = base.GetGlobalResourceObject(MessageUtil.GetMessageNameByProduct(className), resourceKey, objType, propName);
            }
            catch (MissingManifestResourceException)
            {
                resource = base.GetGlobalResourceObject(className, resourceKey, objType, propName);
            }
            if (resource == null)
            {
                resource = base.GetGlobalResourceObject(className, resourceKey, objType, propName);
            }
            if (resource == null)
            {
                logger.WarnFormat("key {0} is not exist.", resourceKey);
            }
            return converQuotation(resource);
        }

        /// <summary>
        /// Local resources get no product-specific fallback; this adds only the missing-key warning
        /// and quote escaping.
        /// </summary>
        public new object GetLocalResourceObject(string resourceKey)
        {
            object resource = base.GetLocalResourceObject(resourceKey);
            if (resource == null)
            {
                logger.WarnFormat("key {0} is not exist.", resourceKey);
            }
            return converQuotation(resource);
        }

        public new object GetLocalResourceObject(string resourceKey, Type objType, string propName)
        {
            object resource = base.GetLocalResourceObject(resourceKey, objType, propName);
            if (resource == null)
            {
                logger.WarnFormat("key {0} is not exist.", resourceKey);
            }
            return converQuotation(resource);
        }

        /// <summary>
        /// Returns the raw local value, with no quote escaping and no warning when the key is
        /// absent.
        /// </summary>
        public object GetLocalResourceObjectWithoutTransliteration(string resourceKey)
        {
            return base.GetLocalResourceObject(resourceKey);
        }

        /// <summary>
        /// Only strings are changed: ' becomes &amp;#39; and " becomes &amp;quot;, so It's "on"
        /// turns into It&amp;#39;s &amp;quot;on&amp;quot;. Null and non-string values pass through
        /// unchanged, and &amp;, &lt; and &gt; are left as they are.
        /// </summary>
        private object converQuotation(object obj)
        {
            if (obj is string)
            {
                string text = obj as string;
                if (text.Contains("'"))
                {
                    Regex singleQuote = new Regex("'");
                    text = singleQuote.Replace(text, "&#39;");
                }
                if (text.Contains("\""))
                {
                    Regex doubleQuote = new Regex("\"");
                    text = doubleQuote.Replace(text, "&quot;");
                }
                return text;
            }
            return obj;
        }

        /// <summary>
        /// Copies every entry of the current culture's resource set, creating the set if needed and
        /// falling back to parent cultures. Values are copied with ToString only, so there is no
        /// product lookup and no quote escaping. A null set gives an empty table.
        /// </summary>
        public Hashtable GetGlobalResHashTable(ResourceManager manager)
        {
            ResourceSet resourceSet = manager.GetResourceSet(CultureInfo.CurrentCulture, true, true);
            Hashtable table = new Hashtable();
            if (resourceSet != null)
            {
                IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    table.Add(enumerator.Key.ToString(), enumerator.Value.ToString());
                }
            }
            return table;
        }

        /// <summary>
        /// Looks up each key through the overriding GetGlobalResourceObject, so values are
        /// product-specific and quote-escaped, and a missing key maps to an empty string. A null
        /// array gives an empty table. A key listed twice makes Hashtable.Add throw
        /// ArgumentException.
        /// </summary>
        public Hashtable GetGlobalResHashTable(string resName, string[] keys)
        {
            Hashtable table = new Hashtable();
            if (keys != null)
            {
                foreach (string key in keys)
                {
                    object resource = GetGlobalResourceObject(resName, key);
                    string value = string.Empty;
                    if (resource != null)
                    {
                        value = resource.ToString();
                    }
                    table.Add(key, value);
                }
            }
            return table;
        }

        /// <summary>
        /// Local counterpart of the per-key global table, with the same empty-string default and
        /// the same exception for duplicate keys.
        /// </summary>
        public Hashtable GetLocalResHashTable(string[] keys)
        {
            Hashtable table = new Hashtable();
            if (keys != null)
            {
                foreach (string key in keys)
                {
                    object resource = GetLocalResourceObject(key);
                    string value = string.Empty;
                    if (resource != null)
                    {
                        value = resource.ToString();
                    }
                    table.Add(key, value);
                }
            }
            return table;
        }

        /// <summary>
        /// Sets status 500 and, for non-AJAX requests, redirects to the error page.
        /// </summary>
        public void ExitSSCExceptionByJson()
        {
            ExitSSCExceptionByJson(true, true);
        }

        /// <summary>
        /// Only the message is kept; the stack trace and exception type are not included in
        /// DetailInfo.
        /// </summary>
        private string DumpException(Exception ex)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(ex.Message);
            return builder.ToString();
        }

        /// <summary>
        /// Turns the queued exceptions into ErrorPageInfo records, clears the queue, then ends the
        /// request either by redirecting or by writing JSON. Both Redirect(url, true) and
        /// Response.End abort the thread, so callers should not expect code after this call to run.
        /// </summary>
        public void ExitSSCExceptionByJson(bool changeStatusCode, bool redirectToErrorPage)
        {
            // The snapshot is taken first, so the queue can be cleared afterwards without
            // affecting the list being built.
            SSCException[] exceptions = SSCExceptionHandler.Instance.ToArray();
            List<ErrorPageInfo> infoList = new List<ErrorPageInfo>();
            if (exceptions != null)
            {
                foreach (SSCException exception in exceptions)
                {
                    ErrorPageInfo info = new ErrorPageInfo();
                    info.Exception = exception;
                    // Message comes from the first inner exception and DetailInfo from the second
                    // level. An exception without an inner exception leaves both null in the JSON.
                    if (exception.InnerException != null)
                    {
                        info.Message = exception.InnerException.Message;
                        if (exception.InnerException.InnerException != null)
                        {
                            info.DetailInfo = DumpException(exception.InnerException.InnerException);
                        }
                    }
                    if (!string.IsNullOrEmpty(exception.Hint))
                    {
                        info.Hint = exception.Hint;
                    }
                    // An empty value or "0" counts as no code, so ErrorCode stays null in those
                    // cases; DetailCode below follows the same rule.
                    if (!string.IsNullOrEmpty(exception.DpmErrorCode))
                    {
                        if (!"0".Equals(exception.DpmErrorCode))
                        {
                            info.ErrorCode = exception.DpmErrorCode;
                        }
                    }
                    if (!string.IsNullOrEmpty(exception.DetailCode))
                    {
                        if (!"0".Equals(exception.DetailCode))
                        {
                            info.DetailCode = exception.DetailCode;
                        }
                    }
                    infoList.Add(info);
                }
            }
            // Clearing the queue keeps these errors from being reported again by a later call on
            // the same handler.
            SSCExceptionHandler.Instance.Clear();
            if (changeStatusCode)
            {
                Response.StatusCode = 500;
            }

            string json = JsonSerializer.Instance.ToJson(infoList);
            DpmLog.WebConsole.DebugFormat("Exception(JSON): {0}", json);
            // For non-AJAX requests with redirect enabled, the JSON is stored in session under
            // ErrorMessageNotFromAjax before redirecting. The redirect replaces the 500 status
            // with a redirect status.
            if (redirectToErrorPage && !CommonUtility.IsAjaxRequest())
            {
                Session["ErrorMessageNotFromAjax"] = json;
                logger.DebugFormat("Exit : {0} :: Page_Error becasue Redirect to 500 page.", pageName);
                Response.Redirect("~/Common/ErrorPage/500.aspx", true);
                return;
            }
            // AJAX callers, and calls with redirect disabled, receive the JSON array as the whole
            // body. Clear discards anything the page had already written.
            Response.Clear();
            Response.Write(json);
            logger.DebugFormat("Exit : {0} :: Page_Error in ExitSSCExceptionByJson.", pageName);
            Response.End();
        }

        /// <summary>
        /// Delegates to DPMUtility, passing this class's fixed page name for logging.
        /// </summary>
        public string GetParameterWithNULLCheck(HttpRequest request, string strParamName)
        {
            return DPMUtility.GetParameterWithNULLCheck(request, strParamName, pageName);
        }

        /// <summary>
        /// Returns the executing file's path relative to the application root, in the same form as
        /// the WEBURL constants. At the root, /Resource/Group/GroupList.aspx becomes
        /// Resource/Group/GroupList.aspx. Under /WebConsole,
        /// /WebConsole/Resource/View/PackageList.aspx gives start index 0 + 11 + 1 = 12, which
        /// yields Resource/View/PackageList.aspx.
        /// </summary>
        private string GetPagePath()
        {
            if ("/".Equals(Request.ApplicationPath))
            {
                return Request.CurrentExecutionFilePath.Substring(1);
            }
            string applicationPath = Request.ApplicationPath;
            string executionPath = Request.CurrentExecutionFilePath;
            int startIndex = executionPath.IndexOf(applicationPath) + applicationPath.Length + 1;
            return executionPath.Substring(startIndex);
        }

        /// <summary>
        /// The page path is the key for the validator markup, and the Messages resource manager is
        /// passed along with it.
        /// </summary>
        public string CreatePageValidator()
        {
            return CustomConfigManager.Instance.CreatePageValidator(GetPagePath(), Resources.Messages.ResourceManager);
        }

        /// <summary>
        /// The accessory is appended with no separator, which forms a different key, e.g.
        /// Resource/Group/GroupSetting.aspx followed by the accessory. A null or empty accessory
        /// uses the plain path.
        /// </summary>
        public string CreatePageValidator(string accessory)
        {
            if (string.IsNullOrEmpty(accessory))
            {
                return CreatePageValidator();
            }
            return CustomConfigManager.Instance.CreatePageValidator(GetPagePath() + accessory, Resources.Messages.ResourceManager);
        }

        /// <summary>
        /// Reads the manifest without reloading it first.
        /// </summary>
        protected string GetTitle()
        {
            return ProductManager.Instance.ManifestInfo.ImplementationTitle;
        }

        protected bool IsAdministrator()
        {
            return LogOnManager.AccountType == Authoritykind.Administrator;
        }

        /// <summary>
        /// Takes a semicolon-separated list and emits one script tag, followed by CRLF, for each
        /// file that exists on disk; missing or empty entries are skipped silently. A leading ~/ is
        /// stripped, so src becomes relative to the page URL. For example, "~/js/a.js;~/js/none.js"
        /// gives one tag with src "js/a.js" when only the first file exists.
        /// </summary>
        protected string TryLoadScriptFile(string filenames)
        {
            if (string.IsNullOrEmpty(filenames))
            {
                return string.Empty;
            }
            string[] files = filenames.Split(new char[] { ';' });
            StringBuilder builder = new StringBuilder();
            foreach (string file in files)
            {
                if (FileIsExistst(file))
                {
                    string scriptFormat = "<script language=\"JavaScript\" type=\"text/javascript\" src=\"{0}\"></script>";
                    string src = file;
                    if (file.StartsWith("~/"))
                    {
                        src = file.Substring(2);
                    }
                    builder.Append(string.Format(scriptFormat, src)).Append("\r\n");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Maps the virtual path to a disk path. MapPath throws for a path it cannot map; that is
        /// logged as a warning and reported as not existing.
        /// </summary>
        private bool FileIsExistst(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                FileInfo fileInfo = new FileInfo(HttpContext.Current.Server.MapPath(path));
                return fileInfo.Exists;
            }
            catch (Exception e)
            {
                DpmLog.WebConsole.Warn(string.Format("Failed to get virtual file info: {0}", path), e);
                return false;
            }
        }

        /// <summary>
        /// Paging and sort settings for a table. A stored detail table view with a model, found by
        /// ID, overrides the values passed in. Only CurrentPage can be changed afterwards.
        /// </summary>
        protected class TableParameters
        {
            private int maxRows;
            private int sortColumn;
            private int currentPage = 1;
            private bool isAsc = true;

            public int MaxRows
            {
                get
                {
                    return maxRows;
                }
            }

            public int CurrentPage
            {
                get
                {
                    return currentPage;
                }
                set
                {
                    currentPage = value;
                }
            }

            public int SortColumn
            {
                get
                {
                    return sortColumn;
                }
            }

            public bool IsAsc
            {
                get
                {
                    return isAsc;
                }
            }

            public TableParameters(string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
            {
                // A view that exists but has a null model is treated like no view, so the passed
                // values are used.
                SSCTableView tableView = CommonUtility.GetDetailTableView(tableViewId);
                if (tableView != null && tableView.tableModel != null)
                {
                    this.maxRows = tableView.maxRows;
                    this.currentPage = tableView.currentPage;
                    this.sortColumn = tableView.tableModel.column;
                    this.isAsc = tableView.tableModel.isAsc;
                    return;
                }
                this.maxRows = maxRows;
                this.currentPage = currentPage;
                this.sortColumn = sortColumn;
                this.isAsc = isAsc;
            }
        }

        /// <summary>
        /// Shape of each element in the JSON array written by ExitSSCExceptionByJson; properties
        /// whose conditions were not met stay null.
        /// </summary>
        [Serializable]
        protected class ErrorPageInfo
        {
            public SSCException Exception { get; set; }

            public string Message { get; set; }

            public string DetailInfo { get; set; }

            public string Hint { get; set; }

            public string ErrorCode { get; set; }

            public string DetailCode { get; set; }
        }

        /// <summary>
        /// Takes the same table arguments as TableParameters, plus the operation being performed,
        /// and returns the resulting table view.
        /// </summary>
        public delegate SSCTableView TableMultiPageSortDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc);

        /// <summary>
        /// The values are explicit and not consecutive (0, 2, 3, 5), so integers converted to this
        /// type must use these exact numbers.
        /// </summary>
        public enum TableViewOperation
        {
            Init = 0,
            Sort = 2,
            ChangePage = 3,
            Export = 5,
        }
    }
}
