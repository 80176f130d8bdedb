/*
 * Finds the deployment server and loads its settings into DPMSettinInfo. Run starts
 * GetDPMServerIP.exe with -a. Whatever the tool's exit code, it then reads the server address,
 * three port numbers and a communication MAC from a key under HKEY_LOCAL_MACHINE. It returns true
 * only when every read succeeds.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Permissions;
using DPMWinPEDesktop.Consts;
using DPMWinPEDesktop.Utils;
using DPMWinPEDesktop.Models;
using log4net;
using Microsoft.Win32;

namespace DPMWinPEDesktop.GetServerIp
{
    public static class GetDpmServerIp
    {
        private static readonly ILog _log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Get the DPM Server IP through GetDPMServerIP.exe
        /// </summary>
        public static bool Run()
        {
            Process moveDataProcess = new Process();
            RegistryKey dpmRootKey = null;

            try
            {
                _log.Info("Get DPM Server IP Start.");

                // The tool's exit code is only logged, and the registry is read either way.
                if(DPMUtils.RunExe("GetDPMServerIP.exe", "-a") == 0)
                {
                    _log.Info("Application GetDPMServerIP Exited with successed.");
                }
                else
                {
                    _log.Error("Application GetDPMServerIP Exited with failed.");
                }                

                // The key is opened with write access. A missing key returns false without
                // changing any setting.
                dpmRootKey = Registry.LocalMachine.OpenSubKey(DPMRegeditConst.RootName, true);
                if (dpmRootKey == null)
                {
                    _log.Error("Get DPM Server IP Failed.");
                    return false;
                }

                // Trailing NUL characters are trimmed. A missing value makes ToString throw, and
                // the catch turns that into false.
                string sRegDpmServerIp = dpmRootKey.GetValue(DPMRegeditConst.SERVERIPNAME).ToString().TrimEnd(new char[]{'\0'});

                if (string.IsNullOrEmpty(sRegDpmServerIp))
                {
                    _log.Error("DPM Server IP is empty.");
                    return false;
                }

                _log.Info("DPM Server IP:" + sRegDpmServerIp);

                // The address is stored before the ports are read, so a later failure returns
                // false with sDPMServerIP already updated.
                DPMSettinInfo.sDPMServerIP = sRegDpmServerIp;

                // The cast needs an integer registry value, and a missing or non-integer value
                // throws and ends the run with false. Only 1 to 65534 replace the current port, so
                // 0, 65535 or 70000 leave it unchanged.
                int iBootNicPort = (int)dpmRootKey.GetValue(DPMRegeditConst.BOOTNICPortNumber);
                if(iBootNicPort > 0 && iBootNicPort < 65535)
                {
                    DPMSettinInfo.iBootNicPort = iBootNicPort;
                }
                _log.Info("BootNic Port:" + DPMSettinInfo.iBootNicPort.ToString());

                // iBootNicPort is reused for the file transport and backup-restore ports under the
                // same range rule.
                iBootNicPort = (int)dpmRootKey.GetValue(DPMRegeditConst.FTUnicastNumber);
                if (iBootNicPort > 0 && iBootNicPort < 65535)
                {
                    DPMSettinInfo.iFTUnicastPort = Convert.ToInt32(iBootNicPort);
                }
                _log.Info("File transport Port:" + DPMSettinInfo.iFTUnicastPort.ToString());
                
                iBootNicPort = (int)dpmRootKey.GetValue(DPMRegeditConst.BKRESPortNumber);
                if (iBootNicPort > 0 && iBootNicPort < 65535)
                {
                    DPMSettinInfo.iBackupRestoreUnicastPort = Convert.ToInt32(iBootNicPort);
                }
                _log.Info("Bkressvc Port:" + DPMSettinInfo.iBackupRestoreUnicastPort.ToString());

                // The MAC is only logged, never stored.
                string sMac = dpmRootKey.GetValue(DPMRegeditConst.CommunicationMAC).ToString().TrimEnd(new char[] { '\0' });
                if (! string.IsNullOrEmpty(sMac))
                {
                    _log.Info("Communication MAC:" + sMac);
                }

                dpmRootKey.Close();
                
                _log.Info("Get DPM Server IP End.");

                return true;

            }
            catch (Exception ee)
            {
                _log.Error(ee.Message);

                return false;
            }
            finally
            {
                if (dpmRootKey != null)
                {
                    dpmRootKey.Close();
                }
                moveDataProcess.Close();                
            }
        }
    }
}
