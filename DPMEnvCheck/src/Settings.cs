/*
 * Setting values and their defaults: database kind and authentication from the registry, the
 * default ports that port.ini may replace, and the defaults of EnvCheckSetting.ini.
 */
namespace DPMEnvCheck
{
    /// <summary>
    /// DBSrvRemoteFlag values.
    /// </summary>
    static class DBType
    {
        public const int LOCAL_SQLSERVER = 0;
        public const int REMOTE_SQLSERVER = 1;
        public const int POSTGRE = 2;
    }

    /// <summary>
    /// DBSrvWindowsAuthentication values.
    /// </summary>
    static class WinAuthentication
    {
        public const int NO = 0;
        public const int YES = 1;
    }

    /// <summary>
    /// Ports used when port.ini does not name them.
    /// </summary>
    static class DPMDefaultPortInfo
    {
        public const int RemoteSQLPort = 1433;
        public const int PostgrePort = 5432;
        public const int ShutdownRebootPort = 56020;
    }

    /// <summary>
    /// Defaults and names of EnvCheckSetting.ini. The check values are lowercase because the
    /// file's lines are lowercased before they are compared.
    /// </summary>
    static class DPMDefaultNetworkSettingInfo
    {
        public const string ALL = "all";
        public const string YES = "yes";
        public const string NO = "no";
        public const string NetworkCheckFlag = ALL;

        public const int RetryCount = 2;
        public const int RetryInterval = 1;
        public const int SendTimeout = 3;
        public const int ConnectTimeout = 3;

        public const int TargetMachinesByMAC = 1;
        public const int TargetMachinesByName = 2;
        public const int TargetMachinesByGroupName = 3;
        public const int TargetMachinesByIP = 4;

        public const uint EventID_ENQ = 1;
    }
}
