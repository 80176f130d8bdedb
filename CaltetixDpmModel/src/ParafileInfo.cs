/*
 * The values written into the parameter file of a scenario: host, time zone, root password,
 * network settings, NFS server, boot directory and MAC.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Parameter file information
    /// </summary>
    [System.Serializable]
    public class ParafileInfo
    {
        private string scenarioName;
        private string hostName;
        private string timeZone;
        private string rootPassword;
        private string iP;
        private string dNSServer;
        private string netMask;
        private string gateWay;
        private string nFSIP;
        private string bootDir;
        private string mAC;

        /// <summary>
        /// Constructor
        /// </summary>
        public ParafileInfo()
        {
            this.scenarioName = "";
            this.hostName = "";
            this.timeZone = "";
            this.rootPassword = "";
            this.iP = "";
            this.dNSServer = "";
            this.netMask = "";
            this.gateWay = "";
            this.nFSIP = "";
            this.bootDir = "";
            this.mAC = "";
        }

        /// <summary>
        /// Scenario name
        /// </summary>
        public string ScenarioName
        {
            get { return this.scenarioName; }
            set { this.scenarioName = value; }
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
        /// Time zone
        /// </summary>
        public string TimeZone
        {
            get { return this.timeZone; }
            set { this.timeZone = value; }
        }

        /// <summary>
        /// Root password
        /// </summary>
        public string RootPassword
        {
            get { return this.rootPassword; }
            set { this.rootPassword = value; }
        }

        /// <summary>
        /// IP address
        /// </summary>
        public string IP
        {
            get { return this.iP; }
            set { this.iP = value; }
        }

        /// <summary>
        /// DNS server
        /// </summary>
        public string DNSServer
        {
            get { return this.dNSServer; }
            set { this.dNSServer = value; }
        }

        /// <summary>
        /// Net mask
        /// </summary>
        public string NetMask
        {
            get { return this.netMask; }
            set { this.netMask = value; }
        }

        /// <summary>
        /// Gateway
        /// </summary>
        public string GateWay
        {
            get { return this.gateWay; }
            set { this.gateWay = value; }
        }

        /// <summary>
        /// NFS server IP
        /// </summary>
        public string NFSIP
        {
            get { return this.nFSIP; }
            set { this.nFSIP = value; }
        }

        /// <summary>
        /// Boot directory
        /// </summary>
        public string BootDir
        {
            get { return this.bootDir; }
            set { this.bootDir = value; }
        }

        /// <summary>
        /// MAC address
        /// </summary>
        public string MAC
        {
            get { return this.mAC; }
            set { this.mAC = value; }
        }
    }
}
