/*
 * The values of a Windows setup (sysprep) parameter file: scenario, target computer, OS,
 * owner and computer names, product key, administrator password, NICs, workgroup or domain, and
 * the commands to run. The NIC array starts empty and the command list is created here.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Setup parameter information
    /// </summary>
    [System.Serializable]
    public class PrepCompInfo
    {
        private string scenarioName;
        private bool createAlways;
        private bool skipMasterFileFlag;
        private string serverName;
        private string uUID;
        private string macAddress;
        private int oSType;
        private string userName;
        private string compName;
        private string productKey;
        private string adminPasswd;
        private NICInfo[] nicInfoList;
        private string workName;
        private string domName;
        private string domAccount;
        private string domPasswd;
        private List<string> comandList;

        /// <summary>
        /// Constructor
        /// </summary>
        public PrepCompInfo()
        {
            this.scenarioName = "";
            this.createAlways = false;
            this.skipMasterFileFlag = false;
            this.serverName = "";
            this.uUID = "";
            this.macAddress = "";
            this.oSType = 0;
            this.userName = "";
            this.compName = "";
            this.productKey = "";
            this.adminPasswd = "";
            this.nicInfoList = new NICInfo[0];
            this.workName = "";
            this.domName = "";
            this.domAccount = "";
            this.domPasswd = "";
            this.comandList = new List<string>();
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
        /// Create always
        /// </summary>
        public bool CreateAlways
        {
            get { return this.createAlways; }
            set { this.createAlways = value; }
        }

        /// <summary>
        /// Skip the master file
        /// </summary>
        public bool SkipMasterFileFlag
        {
            get { return this.skipMasterFileFlag; }
            set { this.skipMasterFileFlag = value; }
        }

        /// <summary>
        /// Server name
        /// </summary>
        public string ServerName
        {
            get { return this.serverName; }
            set { this.serverName = value; }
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
        /// MAC address
        /// </summary>
        public string MacAddress
        {
            get { return this.macAddress; }
            set { this.macAddress = value; }
        }

        /// <summary>
        /// OS type
        /// </summary>
        public int OSType
        {
            get { return this.oSType; }
            set { this.oSType = value; }
        }

        /// <summary>
        /// User name
        /// </summary>
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        /// <summary>
        /// Computer name
        /// </summary>
        public string CompName
        {
            get { return this.compName; }
            set { this.compName = value; }
        }

        /// <summary>
        /// Product key
        /// </summary>
        public string ProductKey
        {
            get { return this.productKey; }
            set { this.productKey = value; }
        }

        /// <summary>
        /// Administrator password
        /// </summary>
        public string AdminPasswd
        {
            get { return this.adminPasswd; }
            set { this.adminPasswd = value; }
        }

        /// <summary>
        /// NICs
        /// </summary>
        public NICInfo[] NicInfoList
        {
            get { return this.nicInfoList; }
            set { this.nicInfoList = value; }
        }

        /// <summary>
        /// Workgroup name
        /// </summary>
        public string WorkName
        {
            get { return this.workName; }
            set { this.workName = value; }
        }

        /// <summary>
        /// Domain name
        /// </summary>
        public string DomName
        {
            get { return this.domName; }
            set { this.domName = value; }
        }

        /// <summary>
        /// Domain account
        /// </summary>
        public string DomAccount
        {
            get { return this.domAccount; }
            set { this.domAccount = value; }
        }

        /// <summary>
        /// Domain password
        /// </summary>
        public string DomPasswd
        {
            get { return this.domPasswd; }
            set { this.domPasswd = value; }
        }

        /// <summary>
        /// Commands
        /// </summary>
        public List<string> ComandList
        {
            get { return this.comandList; }
            set { this.comandList = value; }
        }
    }
}
