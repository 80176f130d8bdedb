/*
 * Firewall data parsed from the netsh output: the profiles in force, the rules found for a
 * service, and the per-profile state of each service's rules.
 */
namespace DPMEnvCheck
{
    /// <summary>
    /// One profile of "netsh advfirewall show currentprofile". Two entries with the same profile
    /// type are equal, so a profile is listed once.
    /// </summary>
    class CurrentProfile
    {
        public string currentProfileType;
        public string currentProfileState;
        public bool IsCurrentProfileStateOFF;
        public bool IsfirewallPolicySetBlockAlways;
        public string firewallPolicySetting;

        public CurrentProfile(string type, string state, bool isStateOff, bool isBlockAlways, string policy)
        {
            currentProfileType = type;
            currentProfileState = state;
            IsCurrentProfileStateOFF = isStateOff;
            IsfirewallPolicySetBlockAlways = isBlockAlways;
            firewallPolicySetting = policy;
        }

        public override bool Equals(object obj)
        {
            CurrentProfile other = obj as CurrentProfile;
            return other != null && string.Equals(currentProfileType, other.currentProfileType);
        }

        public override int GetHashCode()
        {
            return currentProfileType == null ? 0 : currentProfileType.GetHashCode();
        }
    }

    /// <summary>
    /// Rule state of one service under one profile.
    /// </summary>
    class FireWallRuleState
    {
        public bool IsSetRule { get; set; }
        public bool IsTcpRuleOK { get; set; }
        public bool IsUdpRuleOK { get; set; }

        public FireWallRuleState(bool isSetRule, bool isTcpRuleOK, bool isUdpRuleOK)
        {
            IsSetRule = isSetRule;
            IsTcpRuleOK = isTcpRuleOK;
            IsUdpRuleOK = isUdpRuleOK;
        }
    }

    /// <summary>
    /// One rule block of "netsh advfirewall firewall show rule"; a field the block lacks stays empty.
    /// </summary>
    class DPMServiceRule
    {
        public string Effective = "";
        public string Direction = "";
        public string Profile = "";
        public string Protocol = "";
        public string LocalPort = "";
        public string RemotePort = "";
        public string Operation = "";
    }
}
