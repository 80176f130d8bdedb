/*
 * Runs the disk probe PowerShell script winprobe.ps1 from the application folder and passes it the
 * server address, primary MAC, disk check timeout and file transport port held in DPMSettinInfo.
 * It first sets the PowerShell execution policy to Bypass. It then checks the two string values
 * with IsSafeArgument before placing them in the command line that DPMUtils.RunPsScript types into
 * cmd.exe. Every failure is logged and swallowed, so callers get no result.
 */
using System;
using System.Reflection;
using log4net;
using DPMWinPEDesktop.Models;
using DPMWinPEDesktop.Utils;

namespace DPMWinPEDesktop.WinProbe
{
    /// <summary>
    /// The class is used to deal with setup's ps1 file.
    /// </summary>
    public static class DpmWinProbe
    {
        /// <summary>
        /// Setup's logging controller
        /// </summary>
        private static readonly ILog _log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Run the setup's ps1 file
        /// </summary>
        public static void Run()
        {
            string sCmd;
            try
            {
                _log.Debug("WinProbe.Run Start");
                sCmd = "powershell Set-ExecutionPolicy  -ExecutionPolicy Bypass";
                _log.Info(sCmd);
                DPMUtils.RunPsScript(sCmd);

                //Get current directory
                string sPath = AppDomain.CurrentDomain.BaseDirectory;
                // BaseDirectory is joined to the script name with no separator added, so the
                // script path depends on it already ending with one.
                if (string.IsNullOrEmpty(sPath))
                {
                    _log.Error("Get BaseDirectory failed for WinProbe.Run.");
                    return;
                }

                // Only the two strings need checking, because the timeout and port are ints and
                // format as digits. An empty value passes and produces an empty argument.
                if (!IsSafeArgument(DPMSettinInfo.sDPMServerIP) || !IsSafeArgument(DPMSettinInfo.sPrimaryMAC))
                {
                    _log.Error("Invalid argument for WinProbe.Run.");
                    return;
                }

                sCmd = string.Format("powershell \"{0}winprobe.ps1\" -ServerAddress {1} -MacAddress {2} -TimeOutSec {3} -PortNo {4}",
                    sPath, DPMSettinInfo.sDPMServerIP, DPMSettinInfo.sPrimaryMAC,
                    DPMSettinInfo.DiskCheckTimeoutSec, DPMSettinInfo.iFTUnicastPort);
                _log.Info(sCmd);

                DPMUtils.RunPsScript(sCmd);
            }
            catch(Exception ex)
            {
                _log.Error(ex.Message);
                _log.Error("DpmWinProbe.Run failed.");
            }
        }

        /// <summary>
        /// Check that a value holds no characters the command shell would interpret.
        /// </summary>
        private static bool IsSafeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // Allows letters, digits and the characters . : - % only. For example "ab-12:3.4"
            // passes, while "a b" fails at the space. char.IsLetterOrDigit also accepts non-ASCII
            // letters.
            foreach (char c in value)
            {
                if (!char.IsLetterOrDigit(c) && c != '.' && c != ':' && c != '-' && c != '%')
                {
                    return false;
                }
            }

            return true;
        }
    }
}
