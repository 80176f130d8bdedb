/*
 * Default values that DPMSettinInfo copies in its static field initializers. These are mutable
 * statics, so changing one after DPMSettinInfo is initialised does not affect the copy.
 */
namespace DPMWinPEDesktop.Consts
{
    public class DPMDefaultConfInfo
    {
        public static int UnicastSendTimeoutSec = 300;
        public static int UnicastRecvTimeoutSec = 300;
        public static int DispIntervalTimes = 1;
        /// <summary>
        /// 2147483647 is int.MaxValue, the top of the DISK_CHECK_TIMEOUT range.
        /// </summary>
        public static int DiskCheckTimeoutSec = 2147483647;

        public static int DISK_CHECK_TIMEOUT_MIN = 1;
        public static int DISK_CHECK_TIMEOUT_MAX = 2147483647;

        public static int SEND_RECV_TIMEOUT_MIN = 0;

        //[DismWrapper]status retries
        public static int ProgressRetryTimesForPE = 30;
        //status each retry interval
        public static int ProgressIntervalTimeForPE = 1;

        public static int ProgressToSvrRetryTimesForPE = 5;
        public static int ProgressToSvrIntervalTimeForPE = 10;
        public static int RebootAfterErrorForPE = 0;
    }
}
