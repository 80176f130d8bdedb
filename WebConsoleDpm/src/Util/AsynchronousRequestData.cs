/*
 * Runs a data load on a worker thread and hands the result back through the user's session, so a
 * page can start the work, poll, then fetch. The constructor must run on a request thread, since
 * it captures the session and page path that the worker later uses. PerpareData starts GetData,
 * which stores GetDataCore's result or its exception under sessionKey. QueryIsReady writes a JSON
 * flag for polling and rethrows a stored exception once. ResponseData or GetResponseData then
 * takes the stored value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Threading;

using Caltetix.Dpm;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.Util
{
    public abstract class AsynchronousRequestData
    {
        /// <summary>
        /// Captured in the constructor because HttpContext.Current is not set on the worker thread
        /// that GetData runs on.
        /// </summary>
        private HttpSessionState session;
        private string sessionKey;
        /// <summary>
        /// Path of the requesting page, used by GetLocalResource(string) to find page-local
        /// resources from any thread.
        /// </summary>
        private string resourceFilePath;

        /// <summary>
        /// Runs on the worker thread; its return value becomes the session entry that QueryIsReady
        /// tests, so a null result reads as not ready.
        /// </summary>
        public abstract object GetDataCore(object parameter);
        public abstract void ResponseDataCore(object data);
        
        protected AsynchronousRequestData(string sessionKey)
        {
            this.sessionKey = sessionKey;
            session = HttpContext.Current.Session;
            this.resourceFilePath = HttpContext.Current.Request.FilePath;
        }

        public object GetLocalResource(string resourceKey)
        {
            return GetLocalResource(resourceFilePath, resourceKey);
        }

        public object GetLocalResource(string virtualPath, string resourceKey)
        {
            return HttpContext.GetLocalResourceObject(virtualPath, resourceKey);
        }

        public virtual void PerpareData()
        {
            Thread t = new Thread(new ThreadStart(GetData));
            // The worker takes the caller's UI culture so localized resources load in the user's
            // language.
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            ClearSessionData();
            t.Start();
        }
        public virtual void PerpareData(object parameter)
        {
            Thread t = new Thread(new ParameterizedThreadStart(GetData));
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            ClearSessionData();
            t.Start(parameter);
        }
        public virtual void GetData()
        {
            GetData(null);
        }
        public virtual void GetData(object parameter)
        {
            try
            {
                // Binds the worker thread to the session ID; a failure here is ignored and the
                // load still runs.
                JSOXThreadContext.BindToCurrentThread(session.SessionID);
            }
            catch 
            {
                //do nothing
            }
            try
            {
                object data = GetDataCore(parameter);
                lock (session.SyncRoot)
                {
                    session[sessionKey] = data;
                }
            }
            catch (Exception e)
            {
                // The exception itself is stored as the data, so QueryIsReady can tell a failure
                // from a result.
                lock (session.SyncRoot)
                {
                    session[sessionKey] = e;
                }
            }

        }
        public virtual void QueryIsReady()
        {
            bool dataIsReady = false;
            // Not-ready covers both a load still running and a null result; an exception is
            // removed before being rethrown, so the next poll reports false instead of failing
            // again.
            lock (session.SyncRoot)
            {
            if (session[sessionKey] != null)
            {
                if (session[sessionKey] is Exception)
                {
                    Exception exception = session[sessionKey] as Exception;
                    session.Remove(sessionKey);
                    throw exception;
                }
                else
                {
                    dataIsReady = true;
                }
            }
            }
            Hashtable result = new Hashtable();
            result.Add("dataisready", dataIsReady);
            // Writes a JSON object with one key, "dataisready", holding true or false.
            HttpContext.Current.Response.Write(
                Common.Serialize.JsonSerializer.Instance.ToJson(result));
        }
        public virtual void ResponseData()
        {
            object data = null;
            lock (session.SyncRoot)
            {
                if (session[sessionKey] != null)
                {
                    data = session[sessionKey];
                    ClearSessionData();
                }
            }
            if (data != null)
            {
                // The entry is cleared before ResponseDataCore runs, so the data is handed over
                // once even if ResponseDataCore throws; with no entry nothing is written.
                ResponseDataCore(data);
            }
        }
        /// <summary>
        /// With removeData false the entry stays for later calls; with no entry it returns null.
        /// </summary>
        public object GetResponseData(bool removeData)
        {
            lock (session.SyncRoot)
            {
            if (session[sessionKey] != null)
            {
                object data = session[sessionKey];
                if (removeData)
                {
                    ClearSessionData();
                }
                return data;
            }
            return null;
            }
        }
        public void ClearSessionData()
        {
            lock (session.SyncRoot)
            {
                session.Remove(sessionKey);
            }
        }
        
        /// <summary>
        /// Writes under any key, not only sessionKey, through the session captured at construction.
        /// </summary>
        public void SaveDataToSession(string key, object value)
        {
            lock (session.SyncRoot)
            {
                session[key] = value;
            }
        }
    }
}
