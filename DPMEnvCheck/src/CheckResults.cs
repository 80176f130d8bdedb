/*
 * Results and progress of the checks that Program.Main runs: exit codes of the external
 * commands, the step reached, and the outcome of the database and network checks.
 */
namespace DPMEnvCheck
{
    /// <summary>
    /// Results of the check steps. The exit codes start at -1 (not run), because ExcuteCommand
    /// leaves the value it is given when the command cannot start.
    /// </summary>
    static class ExcuteResult
    {
        public static int dhcpDuplicationResult = -1;
        public static int dhcpSettingResult = -1;
        public static int fwCurrentProfileResult = -1;
        public static bool fwDPMServicesResult = false;
        public static bool fwNetworkStatusResult = false;
    }

    /// <summary>
    /// The last finished step, in run order; WriteReport writes every section up to it.
    /// </summary>
    static class ExcutedSteps
    {
        public const int DHCP_DUPLICATION = 1;
        public const int DHCP_SETTING = 2;
        public const int FIREWALL = 3;
        public const int DPM_SERVICES = 4;
        public const int DB_ACCESS = 5;
        public const int NET_COMMUNICATION = 6;
        public const int END = 7;
    }

    /// <summary>
    /// Outcome of the database steps.
    /// </summary>
    static class ConnectionResult
    {
        public const int OK = 0;
        public const int FailedToConnectDB = 1;
        public const int FailedToGetClientInfo = 2;
    }

    /// <summary>
    /// Reachability of a client or one of its addresses.
    /// </summary>
    static class NetworkState
    {
        public const bool OK = true;
        public const bool NG = false;
    }
}
