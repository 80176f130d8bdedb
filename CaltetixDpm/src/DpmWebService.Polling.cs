/*
 * Runs forward polling for the web service and merges its results with Logs\Polling.log.
 * StartForwardPolling starts polling on the management server only while DpmAPIManager.IsPolling
 * is off, then sets it. GetForwardPolling appends the log's entries to the server's list and then
 * resets the log. StopForwardPolling clears the flag and deletes the log. The log begins with a
 * timestamped header line carrying 128;128 and the manager IP twice, and the entries follow it.
 * Reading, deleting and re-seeding the file take the static lockObj monitor first and then the
 * static mutex.
 */
using System;
using System.Collections.Generic;
using System.IO;
using log4net;
using log4net.Repository.Hierarchy;
using log4net.Layout;
using log4net.Appender;
using Caltetix.Dpm;
using System.Text.RegularExpressions;
using System.Threading;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Business;
namespace Caltetix.Dpm
{
    internal partial class DpmWebService : IPollingOperation
    {
        #region Fields

        /// <summary>
        /// HttpContext.Current is read when the instance is created, so the service must be
        /// constructed while a web request is current.
        /// </summary>
        private readonly string strLogPath = System.Web.HttpContext.Current.Server.MapPath(@"Logs\Polling.log");

        /// <summary>
        /// A 19-character date and time, then ;128;128; and at least one more character;
        /// IsPollingTimeout relies on that fixed length.
        /// </summary>
        private readonly string strFirstPollingLogFormat = @"^\d{4}/\d{2}/\d{2} \d{2}:\d{2}:\d{2};128;128;.+$";
        /// <summary>
        /// It is unnamed and static, so it only orders access within this process, and the shown
        /// code always takes it inside lockObj.
        /// </summary>
        private static readonly Mutex _mutex = new Mutex();
        private static readonly object lockObj = new Object();
        #endregion

        #region DpmWebServiceApis

        /// <summary>
        /// lock polling log file
        /// </summary>
        private void Lock()
        {
            try
            {
                // The owning thread can re-enter a Mutex, and each WaitOne needs its own
                // ReleaseMutex, so the nested Lock and Unlock pairs in DeleteExistLogFile work
                // while a caller already holds it.
                _mutex.WaitOne();
            }
            catch (Exception e)
            {
                DpmLog.Error.Error("Failed to lock: Polling.log File", e);
                throw InternalOperationException.InvalidOperationError;
            }
        }

        /// <summary>
        /// unlock polling log file
        /// </summary>
        private void Unlock()
        {
            try
            {
                _mutex.ReleaseMutex();
            }
            catch (Exception e)
            {
                DpmLog.Error.Error("Failed to unlock: Polling.log File", e);
                throw InternalOperationException.InvalidOperationError;
            }
        }

        /// <summary>
        /// 順序ポーリングを開始する
        /// </summary>
        public IList<string> StartForwardPolling()
        {
            lock (lockObj)
            {
                Lock();
                try
                {
                    // When polling is already marked on, nothing is sent or deleted and the method
                    // returns null.
                    if (DpmAPIManager.IsPolling == false)
                    {
                        // The old log is deleted and a fresh header written before the server
                        // starts polling, so entries from an earlier run are not read back.
                        DeleteExistLogFile(true);
                        Operation operation = new StartForwardPollingOperation();
                        operation.Work(this._context);
                        DpmAPIManager.IsPolling = true;
                        return operation.Result as IList<String>;
                    }
                }
                finally
                {
                    Unlock();
                }
            }
            return null;

        }

        /// <summary>
        /// 指定したコンピュータのポーリング情報を取得する
        /// </summary>
        public IList<string> GetForwardPolling()
        {
            Operation operation = new GetForwardPollingOperation();
            operation.Work(this._context);

            IList<string> lstComputerPollingInfo = operation.Result as IList<string>;
            if (File.Exists(strLogPath))
            {
                lock (lockObj)
                {
                    Lock();
                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(strLogPath);
                        //first line = [timestamp;128;128;ip;ip]
                        string strLine = sr.ReadLine();

                        // timestamp check, skip the entries if over 10 days
                        if (IsPollingTimeout(strLine) == false)
                        {
                            //read second line
                            strLine = sr.ReadLine();
                            // Reading stops at the first empty line or at the end of the file.
                            while (String.IsNullOrEmpty(strLine) == false)
                            {
                                lstComputerPollingInfo.Add(strLine);
                                strLine = sr.ReadLine();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        DpmLog.Error.Error("Failed to get forward polling", e);
                        // A read failure surfaces as the common error 7890; the finally block
                        // still closes the reader, resets the log and releases the mutex.
                        throw new InternalOperationException(OperationError.ERR_7890_GetServerDetailInformationError);
                    }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Close();
                        }
                        try
                        {
                            // The log is reset after every read, so each call returns only the
                            // entries found since the previous call.
                            DeleteExistLogFile(true);
                        }
                        finally
                        {
                            Unlock();
                        }
                    }
                }
            }

            return lstComputerPollingInfo;
        }

        /// <summary>
        /// 順序ポーリングを終了する
        /// </summary>
        public IList<string> StopForwardPolling()
        {
            Operation operation = new StopForwardPollingOperation();
            operation.Work(this._context);

            DpmAPIManager.IsPolling = false;
            // The log is deleted without a new header, so a later GetForwardPolling finds no file
            // and returns only the server's list.
            DeleteExistLogFile(false);
            return operation.Result as IList<string>;
        }

        /// <summary>
        /// check forward polling is timeout or not
        /// default, timeout time is 10 days,like :2011/08/08 18:00:00;128;128;10.186.172.193;10.186.172.195
        /// </summary>
        /// <param name="strFirstLine"></param>
        private bool IsPollingTimeout(String strFirstLine)
        {
            bool rtn = false;

            //check line is like:2011/08/08 18:00:00;128;128;10.186.172.193;10.186.172.195
            Regex rgx = new Regex(strFirstPollingLogFormat);
            // A missing or unmatched first line counts as not timed out, so its entries are read.
            if (strFirstLine != null && rgx.IsMatch(strFirstLine))
            {

                // The regex guarantees that the first 19 characters are the date and time, which
                // DateTime.Parse reads with the current culture.
                DateTime writeTime = System.DateTime.Parse(strFirstLine.Substring(0, 19));
                TimeSpan ts = System.DateTime.Now - writeTime;
                // A tick is 100 ns, so 10 days is 10 × 86,400 × 10,000,000 = 8.64 × 10^12 ticks; a
                // header written 11 days ago exceeds this, and its entries are skipped.
                if (ts.Ticks > 10*24*3600*1e7)   // 10 Days
                {
                    rtn = true;
                }
            }
            return rtn;
        }

        /// <summary>
        /// delete polling.log if exist
        /// </summary>
        private void DeleteExistLogFile(bool bWriteFirstLine)
        {
            lock (lockObj)
            {
                Lock();
                try
                {
                    if (File.Exists(strLogPath) == true)
                    {
                        File.Delete(strLogPath);
                    }
                    if (bWriteFirstLine == true)
                    {
                        string ip = DataManager.Data.Manager.IP;
                        // This becomes the new first line, and IsPollingTimeout expects it to be
                        // preceded by a timestamp and a semicolon.
                        DpmLog.Polling.InfoFormat("{0};{1};{2};{3}", 128, 128, ip, ip);
                    }
                }
                finally
                {
                    Unlock();
                }
            }
        }

        #endregion
    }
}
