/*
 * Runs DismWrapper.exe from the application folder with start, status or stop through
 * DPMUtils.RunExe and reduces the outcome to an int. Start and Stop make one attempt and return -1
 * when launching throws. Status retries, and stops early once MainForm.IsErrored is set.
 */
using System;
using System.Reflection;
using System.Net.Sockets;
using System.Threading;
using DPMWinPEDesktop.Consts;
using DPMWinPEDesktop.Models;
using DPMWinPEDesktop.Utils;
using log4net;

namespace DPMWinPEDesktop.DismWrapper
{   
    public class DpmDismWrapper
    {
        private static readonly ILog _log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static string _fileName = "DismWrapper.exe";

        /// <summary>
        /// Execute dismwrapper with "start" command
        /// </summary>
        /// <param name="args">arguments</param>
        /// <returns>returns the exit code, or "-1" if failed to execute</returns>
        public static int Start(string args)
        {
            _log.Debug("Call DismWrapper's start command. Arguments are : " + args);
            int ret = 0;

            try
            {
                ret = DPMUtils.RunExe(_fileName, args);
                if(ret != 0)
                {
                    _log.Error(string.Format("DismWrapper start error:{0}", ret));
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                _log.Error("DpmDismWrapper.start failed.");
                // A tool exit code of -1 cannot be told apart from a launch failure.
                ret = -1;
            }
            return ret;
        }
            
        /// <summary>
        /// Execute DismWrapper with "status" command
        /// </summary>
        public static int Status(ref string status)
        {
            int ret = 0;
            _log.Debug("Call DismWrapper's status command");

            int i;
            // Makes up to ProgressRetryTimesForPE + 1 attempts; with the default of 30 that is 31
            // runs, i from 0 to 30. After a nonzero exit code it waits ProgressIntervalTimeForPE
            // seconds before retrying. After an exception it retries at once.
            for(i = 0; i <= DPMSettinInfo.ProgressRetryTimesForPE; i++)
            {                
                //Stop when an error occurred.
                if(MainForm.IsErrored)
                {
                    // If this happens before any run, the method returns 0 and status keeps
                    // whatever the caller passed in.
                    break;
                }
                try
                {
                    // ret is set by each completed run, or to -1 when an attempt throws, so the
                    // returned value comes from the last attempt.
                    ret = DPMUtils.RunExe(_fileName, "status", ref status);
                    
                    if (ret != 0)
                    {
                        _log.Error(string.Format("Retry {0}: DismWrapper status error:{1}", i, status));
                        Thread.Sleep((1000 * DPMSettinInfo.ProgressIntervalTimeForPE));
                        continue;
                    }
                    else
                    {
                        _log.Debug("DismWrapper's status command successfully.");
                    }
                }
                catch(Exception ex)
                {
                    _log.Error(ex.Message);
                    ret = -1;
                    continue;                   
                }
                break;
            }

            // i equals the retry count plus one only when no attempt succeeded and no error stop
            // happened. Even then the method returns ret, not a separate failure value.
            if(i == (DPMSettinInfo.ProgressRetryTimesForPE + 1))
            {
                //After retry over means an error occured.
                _log.Error("DpmDismWrapper.status Retry Timeout.");
            }

            return ret;
        }

        /// <summary>
        /// Execute DismWrapper with "stop" command
        /// </summary>
        public static int Stop()
        {
            _log.Debug("Call DismWrapper's stop command.");
            string stdString = string.Empty;

            int ret = 0;
            try
            {
                // The captured output is used only in the log entry written when the exit code is
                // nonzero.
                ret = DPMUtils.RunExe(_fileName, "stop", ref stdString);
                if(ret != 0)
                {
                    _log.Error("DpmDismWrapper.stop error:" + stdString);
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                _log.Error("DpmDismWrapper.stop failed.");
                ret = -1;
            }

            return ret;
        }        

    }
}
