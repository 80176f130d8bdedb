/*
 * Process-wide mutable settings kept in static fields, starting from the defaults in
 * DPMDefaultPortInfo and DPMDefaultConfInfo. GetDpmServerIp.Run overwrites the server address and
 * ports, while DpmWinProbe and DpmDismWrapper read the values. Anything read before that run is
 * either a default or empty.
 */
using System;
using DPMWinPEDesktop.Consts;

namespace DPMWinPEDesktop.Models
{
    /// <summary>
    /// DPM variable setting information.
    /// </summary>
    public class DPMSettinInfo
    {
        /// <summary>
        /// Filled from the registry by GetDpmServerIp.Run. It stays empty until that run succeeds.
        /// </summary>
        public static string sDPMServerIP = String.Empty;
        public static string sPrimaryMAC = String.Empty;
        public static string sOperationType = String.Empty;
        public static string sPrimaryMACIP = String.Empty;

        /// <summary>
        /// Each port is replaced only by a registry value from 1 to 65534.
        /// </summary>
        public static int iBackupRestoreUnicastPort = DPMDefaultPortInfo.BackupRestoreUnicastPort;
        public static int iFTUnicastPort = DPMDefaultPortInfo.FTUnicastPort;
        public static int iBootNicPort = DPMDefaultPortInfo.BOOTNICPort;

        public static int UnicastSendTimeoutSec = DPMDefaultConfInfo.UnicastSendTimeoutSec;
        public static int UnicastRecvTimeoutSec = DPMDefaultConfInfo.UnicastRecvTimeoutSec;

        public static int DispIntervalTimes = DPMDefaultConfInfo.DispIntervalTimes;
        public static int DiskCheckTimeoutSec = DPMDefaultConfInfo.DiskCheckTimeoutSec;

        public static int ProgressRetryTimesForPE = DPMDefaultConfInfo.ProgressRetryTimesForPE;
        public static int ProgressIntervalTimeForPE = DPMDefaultConfInfo.ProgressIntervalTimeForPE;
        public static int ProgressToSvrRetryTimesForPE = DPMDefaultConfInfo.ProgressToSvrRetryTimesForPE;
        public static int ProgressToSvrIntervalTimesForPE = DPMDefaultConfInfo.ProgressToSvrIntervalTimeForPE;
        public static int RebootAfterErrorForPE = DPMDefaultConfInfo.RebootAfterErrorForPE;

        /// <summary>
        /// Four entries, so valid indexes are 0 to 3, and entry 0 is empty.
        /// </summary>
        public static string[] OperationName = { string.Empty, "_P", "_B", "_R" };
    }
}
