using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Web;
using System.Web.UI;
using WebConsole.Dpm.Business;
using WebConsole.Common;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using System.Threading;
using System.Web.Security;
using WebConsole.Dpm.Service;
using System.Text.RegularExpressions;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// Public static page methods class.
    /// </summary>
    public class SSCPage : System.Web.UI.Page
    {
        protected class TableParameters
        {
            public int MaxRows
            {
                get { return maxRows; }
            }

            public int CurrentPage
            {
                get { return currentPage; }
            }

            public int SortColumn
            {
                get { return sortColumn; }
            }

            public bool IsAsc
            {
                get { return isAsc; }
            }

            int maxRows;
            int currentPage = 1;
            int sortColumn;
            bool isAsc = true;

            public TableParameters(string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
            {
                SSCTableView tableView = CommonUtility.GetDetailTableView(tableViewId);

                if(tableView != null && tableView.tableModel != null)
                {
                    this.maxRows = tableView.maxRows;
                    this.currentPage = tableView.currentPage;
                    this.sortColumn = tableView.tableModel.column;
                    this.isAsc= tableView.tableModel.isAsc;
                }
                else
                {
                     this.maxRows = maxRows;
                     this.currentPage = currentPage;
                     this.sortColumn = sortColumn;
                     this.isAsc= isAsc;
                }
            }

        }

        public enum TableViewOperation
        {
            Init = 0,
            Sort = 2,
            ChangePage = 3,
            Export = 5
        };

        public delegate SSCTableView TableMultiPageSortDelegate(TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc);
        
        /// <summary>
        /// Error Page Info.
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

        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(SSCPage).Name;

        private string currentActionCode;

        /// <summary>
        /// current action code.
        /// </summary>
        public string CurrentActionCode
        {
            get { return currentActionCode; }
            set { currentActionCode = value; }
        }

        /// <summary>
        /// current license value.
        /// </summary>
        public int CurrentLicenseValue
        {
            get { return GetCurrentLicenseValue(); }
        }

        /// <summary>
        /// Get Current License Value
        /// </summary>
        /// <returns>current license value.</returns>
        private int GetCurrentLicenseValue()
        {
            int dpmTypeValue = 1;
            int accountTypeValue = 16;

            IDpmManagerInfo manage = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer;
            switch ( manage.DpmType )
            {
                case DpmKind.DPM_KIND_DPM_PXE:
                    dpmTypeValue = 1;
                    break;
                case DpmKind.DPM_KIND_DPM_SERVER:
                    dpmTypeValue = 2;
                    break;
                default:
                    logger.WarnFormat("{0} :: GetCurrentLicenseValue, invalid DpmKind : {1}.", pageName, CommonUtility.ConvertEnumTypeToString(manage.DpmType));
                    break;
            }

            switch ( LogOnManager.AccountType )
            {
                case Authoritykind.AUTH_ADMIN:
                    accountTypeValue = 4;
                    break;
                case Authoritykind.AUTH_NET_OPE:
                    accountTypeValue = 8;
                    break;
                case Authoritykind.AUTH_USER:
                    accountTypeValue = 16;
                    break;
                default:
                    logger.WarnFormat("{0} :: GetCurrentLicenseValue, invalid AccountType : {1}.", pageName, CommonUtility.ConvertEnumTypeToString(LogOnManager.AccountType));
                    break;
            }
            return dpmTypeValue + accountTypeValue;
        }


        /// <summary>
        /// Executing before load the page.
        /// </summary>
        protected void Page_PreLoad(object sender, EventArgs e)
        {
            //disabled page client side catch.
            Response.Cache.SetExpires(DateTime.Now.AddSeconds(-1));
            Response.Cache.SetCacheability(HttpCacheability.Public);
            Response.Cache.SetValidUntilExpires(true);

            //check whether the request has logged on to the dpm.
            Uri referrer = HttpContext.Current.Request.UrlReferrer;

            string loginPath = VirtualPathUtility.ToAbsolute("~/Login.aspx");
            bool isFromLoginPage = (referrer != null) &&
                                   loginPath.ToLower().Equals(referrer.LocalPath.ToLower());
            if (((HttpContext.Current.Session["DPMLoginCredential"] == null) && 
                 !isFromLoginPage && 
                 !loginPath.ToLower().Equals(HttpContext.Current.Request.Url.LocalPath.ToLower()))
                ||
                (DpmAPIManager.IsDuplicateLogOn(HttpContext.Current.Session.SessionID)))
            {
                //UnauthorizedAccessException no redirect to Login page , show login page by web.config
                throw new UnauthorizedAccessException();
            }
        }
        /// <summary>
        /// Record the logfile when error Page load.
        /// </summary>
        public void Page_Error(object sender, EventArgs e)
        {
            logger.DebugFormat("Enter : {0} :: Page_Error", pageName);
            Exception ex = Server.GetLastError();
            if (ex == null)
            {
                logger.DebugFormat("Exit : {0} :: Page_Error because exception is null", pageName);
                return;
            }

            if (ex is System.Threading.ThreadAbortException)
            {
                Server.ClearError();
                return;
            }

            //GDPM Session timeout make login page can't work, user can't login
            if (ex is UnauthorizedAccessException)
            {
                LogOnManager.DPMLogout();
                Server.ClearError();
                logger.DebugFormat("Exit : {0} :: Page_Error because UnauthorizedAccessException", pageName);
                return;
            }

            // change to ssc exception
            SSCExceptionHandler.Instance.Push( DPMUtility.ConvertToClientException(CurrentActionCode, ex) );

            Server.ClearError();

            // for tips
            ExitSSCExceptionByJson();
        }

        #region resource tools
        /// <summary>
        /// Get global resource, the and replace the ' and " to javascript's entity.
        /// </summary>
        /// <param name="className">class name.</param>
        /// <param name="resourceKey">resource key.</param>
        /// <returns>global resource.</returns>
        public object GetGlobalResourceObject(string className, string resourceKey)
        {
            object obj = null;
            try
            {
                obj = base.GetGlobalResourceObject(MessageUtil.GetMessageNameByProduct(className), resourceKey);
            }
            catch (MissingManifestResourceException)
            {
                obj = base.GetGlobalResourceObject(className, resourceKey);
            }

            if (obj == null)
            {
                obj = base.GetGlobalResourceObject(className, resourceKey);
            }

            if (obj == null)
            {
                logger.WarnFormat("key {0} is not exist.", resourceKey);
            }

            return converQuotation(obj);
        }

        /// <summary>
        /// Get global resource with type, the and replace the ' and " to javascript's entity.
        /// </summary>
        /// <param name="className">class name.</param>
        /// <param name="resourceKey">resource key.</param>
        /// <param name="objType">object type.</param>
        /// <param name="propName">prop name.</param>
        /// <returns>global resource.</returns>
        public object GetGlobalResourceObject(string className, string resourceKey, Type objType, string propName)
        {
            object obj = null;
            try
            {
                obj = base.GetGlobalResourceObject(MessageUtil.GetMessageNameByProduct(className), resourceKey, objType, propName);
            }
            catch (MissingManifestResourceException)
            {
                obj = base.GetGlobalResourceObject(className, resourceKey, objType, propName);
            }

            if (obj == null)
            {
                obj = base.GetGlobalResourceObject(className, resourceKey, objType, propName);
            }

            if (obj == null)
            {
                logger.WarnFormat("key {0} is not exist.", resourceKey);
            }

            return converQuotation(obj);
        }

        /// <summary>
        /// get local resource.
        /// </summary>
        /// <param name="resourceKey">resource key.</param>
        /// <returns>object resource.</returns>
        public object GetLocalResourceObject(string resourceKey)
        {
            object obj = base.GetLocalResourceObject(resourceKey);

            if (obj == null)
            {
                logger.WarnFormat("key {0} is not exist.", resourceKey);
            }

            return converQuotation(obj);
        }

        /// <summary>
        /// get local resource with type.
        /// </summary>
        /// <param name="resourceKey">resource key.</param>
        /// <param name="objType">resource type.</param>
        /// <param name="propName">prop name.</param>
        /// <returns>object resource.</returns>
        public object GetLocalResourceObject(string resourceKey, Type objType, string propName)
        {
            object obj = base.GetLocalResourceObject(resourceKey, objType, propName);

            if (obj == null)
            {
                logger.WarnFormat("key {0} is not exist.", resourceKey);
            }
            return converQuotation(obj);
        } 

        /// <summary>
        /// get local resource.
        /// </summary>
        /// <param name="resourceKey">resource key.</param>
        /// <returns>object resource.</returns>
        public object GetLocalResourceObjectWithoutTransliteration(string resourceKey)
        {
            return base.GetLocalResourceObject(resourceKey);
        }

        /// <summary>
        /// convert ' and " to javascript's entity.
        /// </summary>
        /// <param name="obj">object.</param>
        /// <returns>param is not string, return the param as it is</returns>
        private object converQuotation(object obj)
        {
            if (obj is string)
            {
                string s = obj as string;
                if (s.Contains("'"))
                {
                    Regex regex = new Regex("'");
                    s = regex.Replace(s, "&#39;");
                }
                if (s.Contains("\""))
                {
                    Regex regex = new Regex("\"");
                    s = regex.Replace(s, "&quot;");
                }
                return s;
            }
            return obj;
        }

        /// <summary>
        /// Get global resource hashtable by resource manager object.
        /// </summary>
        /// <param name="manager">resource manager.</param>
        /// <returns>global resource hashtable.</returns>
        public Hashtable GetGlobalResHashTable(ResourceManager manager)
        {
            ResourceSet rs = manager.GetResourceSet(CultureInfo.CurrentCulture, true, true);
            Hashtable ht = new Hashtable();

            if (rs == null)
            {
                return ht;
            }

            System.Collections.IDictionaryEnumerator enumerator = rs.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ht.Add(enumerator.Key.ToString(), enumerator.Value.ToString());
            }

            return ht;
        }

        /// <summary>
        /// Get global resource hashtable by resource key collection.
        /// </summary>
        /// <param name="resName">resource(properties) file name.</param>
        /// <param name="keys">resource key collection.</param>
        /// <returns>global resource hashtable.</returns>
        public Hashtable GetGlobalResHashTable(string resName, string[] keys)
        {
            Hashtable ht = new Hashtable();
            if (keys == null)
            {
                return ht;
            }

            foreach (string key in keys)
            {
                object tmpObj = GetGlobalResourceObject(resName, key);
                string tmpResult = string.Empty;
                if (tmpObj != null)
                {
                    tmpResult = tmpObj.ToString();
                }

                ht.Add(key, tmpResult);
            }

            return ht;
        }

        /// <summary>
        /// Get local resource hashtable by resource key collection.
        /// </summary>
        /// <param name="keys">resource key collection.</param>
        /// <returns>local resource hashtable.</returns>
        public Hashtable GetLocalResHashTable(string[] keys)
        {
            Hashtable ht = new Hashtable();
            if (keys == null)
            {
                return ht;
            }

            foreach (string key in keys)
            {
                object tmpObj = GetLocalResourceObject(key);
                string tmpResult = string.Empty;
                if (tmpObj != null)
                {
                    tmpResult = tmpObj.ToString();
                }

                ht.Add(key, tmpResult);
            }

            return ht;
        }
        #endregion

        #region Json
        public void ExitSSCExceptionByJson()
        {
            ExitSSCExceptionByJson(true, true);
        }

        /// <summary>
        /// Dump exception message.
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private string DumpException(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ex.Message);
            return sb.ToString();
        }

        /// <summary>
        /// convert ssc exception(s) to json data.
        /// In default situation, using "web.config" customErrors/ defaultRedirect to
        /// redirect the page. that can display exception on screen.
        /// when request is not from ajax request, It can redirect to the 500 page status.
        /// </summary>
        public void ExitSSCExceptionByJson(bool changeStatusCode, bool redirectToErrorPage)
        {
            SSCException[] sscExceptions = SSCExceptionHandler.Instance.ToArray();

            List<ErrorPageInfo> errors = new List<ErrorPageInfo>();

            if (sscExceptions != null)
            {
                foreach (SSCException ex in sscExceptions)
                {
                    ErrorPageInfo errorPageInfo = new ErrorPageInfo();
                    errorPageInfo.Exception = ex;
                    if (ex.InnerException != null)
                    {
                        errorPageInfo.Message = ex.InnerException.Message;
                        if (ex.InnerException.InnerException != null)
                        {
                            errorPageInfo.DetailInfo = DumpException(ex.InnerException.InnerException);
                        }
                    }

                    // set hint 
                    if (!string.IsNullOrEmpty(ex.Hint))
                    {
                        errorPageInfo.Hint = ex.Hint;
                    }

                    // set dpm server error code
                    if (!string.IsNullOrEmpty(ex.DpmErrorCode))
                    {
                        int defaultCode = 0;
                        if (!defaultCode.ToString().Equals(ex.DpmErrorCode))
                        {
                            errorPageInfo.ErrorCode = ex.DpmErrorCode;
                        }
                    }

                    // set global error code for action.
                    if (!string.IsNullOrEmpty(ex.DetailCode))
                    {
                        int defaultCode = 0;
                        if (!defaultCode.ToString().Equals(ex.DetailCode))
                        {
                            errorPageInfo.DetailCode = ex.DetailCode;
                        }
                    }

                    errors.Add(errorPageInfo);
                }
            }
            SSCExceptionHandler.Instance.Clear();

            if (changeStatusCode)
            {
                Response.StatusCode = 500;
            }

            string jsonStr = JsonSerializer.Instance.ToJson(errors);
            DpmLog.WebConsole.DebugFormat("Exception(JSON): {0}", jsonStr);

            //when ajax request. user write the js code for display errors on screen.
            //server can not redirect to the 500 status page.
            if (redirectToErrorPage && 
                !CommonUtility.IsAjaxRequest())
            {
                Session["ErrorMessageNotFromAjax"] = jsonStr;
                logger.DebugFormat("Exit : {0} :: Page_Error becasue Redirect to 500 page.", pageName);
                Response.Redirect("~/Common/ErrorPage/500.aspx", true);
            }
            else
            {
                Response.Clear();
                Response.Write(jsonStr);
                logger.DebugFormat("Exit : {0} :: Page_Error in ExitSSCExceptionByJson.", pageName);
                Response.End();
            }
        }
        #endregion

        public string GetParameterWithNULLCheck(HttpRequest request, string strParamName)
        {
            return DPMUtility.GetParameterWithNULLCheck(request, strParamName, pageName);
        }


        /// <summary>
        /// Get HTML request path.
        /// 
        /// application path  : /TestApp
        /// request path      : /TestApp/Controls/DevDisplay/Index.aspx?pdid=5214
        /// return            : Controls/DevDisplay/Index.aspx
        /// 
        /// when application path == "/"
        /// application path  : /
        /// request path      : /admin/DevDisplay/Index.aspx?pdid=5214
        /// return            : amdin/DevDisplay/Index.aspx
        /// </summary>
        /// <returns></returns>
        private string GetPagePath()
        {
            if ("/".Equals(Request.ApplicationPath))
            {
                return Request.CurrentExecutionFilePath.Substring(1);
            }

            string appPath = Request.ApplicationPath;
            string execPath = Request.CurrentExecutionFilePath;
            int appPathIndex = execPath.IndexOf(appPath) + appPath.Length+1;

            return execPath.Substring(appPathIndex);   
        }

        /// <summary>
        /// Create page java validator.
        /// </summary>
        /// <returns></returns>
        public string CreatePageValidator()
        {
            return CustomConfigManager.Instance.CreatePageValidator(GetPagePath(), Resources.Messages.ResourceManager);
        }

        public string CreatePageValidator(string accessory)
        {
            if (string.IsNullOrEmpty(accessory))
            {
                return CreatePageValidator();
            }

            return CustomConfigManager.Instance.CreatePageValidator(GetPagePath()+accessory, Resources.Messages.ResourceManager);
        }

        protected string GetWebServerVersionString()
        {
            string tempStr = string.Empty;

            //Get version infomation
            ProductManager.Instance.Reload();
            Manifest tempManifest = ProductManager.Instance.ManifestInfo;

            if (tempManifest != null)
            {
                string fmt;
                if (tempManifest.IsSSCEdtion())
                {
                    fmt = "Version: {0} {1}";
                    tempStr = string.Format(fmt, tempManifest.VersionName, tempManifest.Version);
                }
                else
                {
                    fmt = "{0} Version: {1} {2}";
                    tempStr = string.Format(fmt, tempManifest.Vendor, tempManifest.VersionName, tempManifest.Version);
                }
            }

            return tempStr;
        }

        protected string GetTitle()
        {
            return ProductManager.Instance.ManifestInfo.ImplementationTitle;
        }

        protected bool IsAdministrator()
        {
            return (LogOnManager.AccountType == Authoritykind.AUTH_ADMIN);
        }


        /// <summary>
        /// Try import java script files.
        /// </summary>
        /// <param name="filenames"></param>
        /// <returns></returns>
        protected string TryLoadScriptFile(string filenames)
        {
            if (string.IsNullOrEmpty(filenames))
            {
                return string.Empty;
            }

            string[] files = filenames.Split(';');

            StringBuilder result = new StringBuilder();
            foreach (string f in files)
            {
                if (FileIsExistst(f))
                {
                    string strFmt = "<script language=\"JavaScript\" type=\"text/javascript\" src=\"{0}\"></script>";
                    string path = f;
                    if (f.StartsWith("~/"))
                    {
                        path = f.Substring(2);
                    }
                    result.Append(string.Format(strFmt, path) ).Append("\r\n");
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// vertify path is exist on file system.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool FileIsExistst(string path)
        {
            if (String.IsNullOrEmpty(path))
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
    }
}
