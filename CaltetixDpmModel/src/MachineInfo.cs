/*
 * Holds what is known about one managed machine: identity (UUID, MAC and IP addresses, names,
 * group), hardware and OS, agent, power, service and scenario states, the automatic-update time
 * setting and the last error. ResourceFactory creates it for IMachineInfo. The constructor gives
 * every member a non-null starting value; the primary MAC address and the communication IP are
 * derived from the address arrays.
 */
using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Machine information
    /// </summary>
    public class MachineInfo : IMachineInfo
    {
        private AgentArch agentType;
        private string[] appInfo;
        private TargetArch architecture;
        private TargetAuStatus aUStatus;
        private int computerId;
        private string computerName;
        private string hostName;
        private string groupName;
        private string groupId;
        private string fullGroupPath;
        private string[] hotfixInfo;
        private ComputerStatus iStatusField;
        private MacAddressInfo[] mACAddress;
        private MacAddressInfo[] nEWMACAddress;
        private string[] iP;
        private string[] iPv6;
        private TargetOSInfo oSInfo;
        private PowerStatus powerStatus;
        private bool agentStatus;
        private ServiceStatus serviceStatus;
        private SnrAuStatus snrAuStatus;
        private int progressStatus;
        private string scenario;
        private string resourceID;
        private string scenarioStatus;
        private int scenarioStatusID;
        private string status;
        private string uUID;
        private string nEWUUID;
        private string updateKey;
        private KernelInfo kernelInfo;
        private NetworkInfo network;
        private AutoUpdateTimeSetting aUTimeSettingInfo;
        private ScenarioType scenarioType;
        private Int32 errorCode;
        private String errorMessage;
        private Int32 oPErrorCode;
        private String oPErrorMessage;
        private String updateTime;
        private Int32 vMtype;
        private String vMversion;
        private Boolean bComputerName;
        private String modelNumber;
        private String serialNumber;

        /// <summary>
        /// Constructor
        /// </summary>
        public MachineInfo()
        {
            this.agentType = AgentArch.Unknown;
            this.appInfo = new string[0];
            this.architecture = TargetArch.Unknown;
            this.aUStatus = TargetAuStatus.NoStatus;
            this.computerId = 0;
            this.computerName = "";
            this.hostName = "";
            this.groupName = "";
            this.groupId = "";
            this.fullGroupPath = "";
            this.hotfixInfo = new string[0];
            this.iStatusField = ComputerStatus.Unknown;
            this.mACAddress = new MacAddressInfo[0];
            this.nEWMACAddress = new MacAddressInfo[0];
            this.iP = new string[0];
            this.iPv6 = new string[0];
            this.oSInfo = new TargetOSInfo();
            this.powerStatus = PowerStatus.Unknown;
            this.agentStatus = false;
            this.snrAuStatus = SnrAuStatus.NoStatus;
            this.progressStatus = 0;
            this.scenario = "";
            this.resourceID = "";
            this.scenarioStatus = "";
            this.scenarioStatusID = 0;
            this.status = "";
            this.uUID = "";
            this.nEWUUID = "";
            this.updateKey = "";
            this.kernelInfo = new KernelInfo(string.Empty, string.Empty);
            this.network = new NetworkInfo();
            this.aUTimeSettingInfo = new AutoUpdateTimeSetting();
            this.scenarioType = ScenarioType.None;
            this.errorCode = 0;
            this.errorMessage = "";
            this.oPErrorCode = 0;
            this.oPErrorMessage = "";
            this.updateTime = "";
            this.vMtype = 0;
            this.vMversion = "";
            this.bComputerName = false;
            this.modelNumber = "";
            this.serialNumber = "";
        }

        /// <summary>
        /// Agent architecture
        /// </summary>
        public AgentArch AgentType
        {
            get { return this.agentType; }
            set { this.agentType = value; }
        }

        /// <summary>
        /// Application information
        /// </summary>
        public string[] AppInfo
        {
            get { return this.appInfo; }
            set { this.appInfo = value; }
        }

        /// <summary>
        /// Architecture
        /// </summary>
        public TargetArch Architecture
        {
            get { return this.architecture; }
            set { this.architecture = value; }
        }

        /// <summary>
        /// Automatic-update status
        /// </summary>
        public TargetAuStatus AUStatus
        {
            get { return this.aUStatus; }
            set { this.aUStatus = value; }
        }

        /// <summary>
        /// Computer id
        /// </summary>
        public int ComputerId
        {
            get { return this.computerId; }
            set { this.computerId = value; }
        }

        /// <summary>
        /// Computer name
        /// </summary>
        public string ComputerName
        {
            get { return this.computerName; }
            set { this.computerName = value; }
        }

        /// <summary>
        /// Host name
        /// </summary>
        public string HostName
        {
            get { return this.hostName; }
            set { this.hostName = value; }
        }

        /// <summary>
        /// Group name
        /// </summary>
        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }

        /// <summary>
        /// Group id
        /// </summary>
        public string GroupId
        {
            get { return this.groupId; }
            set { this.groupId = value; }
        }

        /// <summary>
        /// Full group path
        /// </summary>
        public string FullGroupPath
        {
            get { return this.fullGroupPath; }
            set { this.fullGroupPath = value; }
        }

        /// <summary>
        /// Hotfixes
        /// </summary>
        public string[] HotfixInfo
        {
            get { return this.hotfixInfo; }
            set { this.hotfixInfo = value; }
        }

        /// <summary>
        /// Computer status
        /// </summary>
        public ComputerStatus iStatus
        {
            get { return this.iStatusField; }
            set { this.iStatusField = value; }
        }

        /// <summary>
        /// MAC addresses
        /// </summary>
        public MacAddressInfo[] MACAddress
        {
            get { return this.mACAddress; }
            set { this.mACAddress = value; }
        }

        /// <summary>
        /// New MAC addresses
        /// </summary>
        public MacAddressInfo[] NEWMACAddress
        {
            get { return this.nEWMACAddress; }
            set { this.nEWMACAddress = value; }
        }

        /// <summary>
        /// IP addresses
        /// </summary>
        public string[] IP
        {
            get { return this.iP; }
            set { this.iP = value; }
        }

        /// <summary>
        /// IPv6 addresses
        /// </summary>
        public string[] IPv6
        {
            get { return this.iPv6; }
            set { this.iPv6 = value; }
        }

        /// <summary>
        /// OS information
        /// </summary>
        public TargetOSInfo OSInfo
        {
            get { return this.oSInfo; }
            set { this.oSInfo = value; }
        }

        /// <summary>
        /// Power status
        /// </summary>
        public PowerStatus PowerStatus
        {
            get { return this.powerStatus; }
            set { this.powerStatus = value; }
        }

        /// <summary>
        /// Agent status
        /// </summary>
        public bool AgentStatus
        {
            get { return this.agentStatus; }
            set { this.agentStatus = value; }
        }

        /// <summary>
        /// Service status
        /// </summary>
        public ServiceStatus ServiceStatus
        {
            get { return this.serviceStatus; }
            set { this.serviceStatus = value; }
        }

        /// <summary>
        /// Scenario/automatic-update status
        /// </summary>
        public SnrAuStatus SnrAuStatus
        {
            get { return this.snrAuStatus; }
            set { this.snrAuStatus = value; }
        }

        /// <summary>
        /// Progress
        /// </summary>
        public int ProgressStatus
        {
            get { return this.progressStatus; }
            set { this.progressStatus = value; }
        }

        /// <summary>
        /// Scenario
        /// </summary>
        public string Scenario
        {
            get { return this.scenario; }
            set { this.scenario = value; }
        }

        /// <summary>
        /// Resource id
        /// </summary>
        public string ResourceID
        {
            get { return this.resourceID; }
            set { this.resourceID = value; }
        }

        /// <summary>
        /// Scenario status
        /// </summary>
        public string ScenarioStatus
        {
            get { return this.scenarioStatus; }
            set { this.scenarioStatus = value; }
        }

        /// <summary>
        /// Scenario status id
        /// </summary>
        public int ScenarioStatusID
        {
            get { return this.scenarioStatusID; }
            set { this.scenarioStatusID = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// UUID
        /// </summary>
        public string UUID
        {
            get { return this.uUID; }
            set { this.uUID = value; }
        }

        /// <summary>
        /// New UUID
        /// </summary>
        public string NEWUUID
        {
            get { return this.nEWUUID; }
            set { this.nEWUUID = value; }
        }

        /// <summary>
        /// Update key
        /// </summary>
        public string UpdateKey
        {
            get { return this.updateKey; }
            set { this.updateKey = value; }
        }

        /// <summary>
        /// Kernel information
        /// </summary>
        public KernelInfo KernelInfo
        {
            get { return this.kernelInfo; }
            set { this.kernelInfo = value; }
        }

        /// <summary>
        /// Network settings
        /// </summary>
        public NetworkInfo Network
        {
            get { return this.network; }
            set { this.network = value; }
        }

        /// <summary>
        /// Automatic-update time setting
        /// </summary>
        public AutoUpdateTimeSetting AUTimeSettingInfo
        {
            get { return this.aUTimeSettingInfo; }
            set { this.aUTimeSettingInfo = value; }
        }

        /// <summary>
        /// Scenario type
        /// </summary>
        public ScenarioType ScenarioType
        {
            get { return this.scenarioType; }
            set { this.scenarioType = value; }
        }

        /// <summary>
        /// Error code
        /// </summary>
        public Int32 ErrorCode
        {
            get { return this.errorCode; }
            set { this.errorCode = value; }
        }

        /// <summary>
        /// Error message
        /// </summary>
        public String ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        /// <summary>
        /// Operation error code
        /// </summary>
        public Int32 OPErrorCode
        {
            get { return this.oPErrorCode; }
            set { this.oPErrorCode = value; }
        }

        /// <summary>
        /// Operation error message
        /// </summary>
        public String OPErrorMessage
        {
            get { return this.oPErrorMessage; }
            set { this.oPErrorMessage = value; }
        }

        /// <summary>
        /// Update time
        /// </summary>
        public String UpdateTime
        {
            get { return this.updateTime; }
            set { this.updateTime = value; }
        }

        /// <summary>
        /// VM type
        /// </summary>
        public Int32 VMtype
        {
            get { return this.vMtype; }
            set { this.vMtype = value; }
        }

        /// <summary>
        /// VM version
        /// </summary>
        public String VMversion
        {
            get { return this.vMversion; }
            set { this.vMversion = value; }
        }

        /// <summary>
        /// Computer name flag
        /// </summary>
        public Boolean BComputerName
        {
            get { return this.bComputerName; }
            set { this.bComputerName = value; }
        }

        /// <summary>
        /// Model number
        /// </summary>
        public String ModelNumber
        {
            get { return this.modelNumber; }
            set { this.modelNumber = value; }
        }

        /// <summary>
        /// Serial number
        /// </summary>
        public String SerialNumber
        {
            get { return this.serialNumber; }
            set { this.serialNumber = value; }
        }

        /// <summary>
        /// The primary MAC address: the first one of kind PrimaryMac, else the first one, else an
        /// empty address (callers read MacValue without a null check).
        /// </summary>
        public MacAddressInfo PrimaryMACAddress
        {
            get
            {
                if (this.mACAddress == null || this.mACAddress.Length == 0)
                {
                    return new MacAddressInfo();
                }
                foreach (MacAddressInfo mac in this.mACAddress)
                {
                    if (mac != null && mac.MacType == MacKind.PrimaryMac)
                    {
                        return mac;
                    }
                }
                return this.mACAddress[0] ?? new MacAddressInfo();
            }
        }

        /// <summary>
        /// The IP address used to reach the computer: the first IP address, or "" when none.
        /// </summary>
        public string CommunicationIP
        {
            get
            {
                if (this.iP == null || this.iP.Length == 0)
                {
                    return "";
                }
                return this.iP[0];
            }
        }

        /// <summary>
        /// Tells whether the computer's scenario type is the given one.
        /// </summary>
        /// <param name="compareSnrType">scenario type to compare with</param>
        /// <returns>true when equal</returns>
        public Boolean IsEqualScenarioType(ScenarioType compareSnrType)
        {
            return this.scenarioType == compareSnrType;
        }
    }
}
