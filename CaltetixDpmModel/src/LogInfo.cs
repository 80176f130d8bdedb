/*
 * One scenario log entry of the management server: kind, time, MAC, scenario, computer and IP.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Log entry
    /// </summary>
    [System.Serializable]
    public class LogInfo
    {
        private LogKind statusKind;
        private string dateTime;
        private string macAddress;
        private string scenarioName;
        private string computerName;
        private string iP;

        /// <summary>
        /// Constructor
        /// </summary>
        public LogInfo()
        {
            this.statusKind = LogKind.Unknown;
            this.dateTime = "";
            this.macAddress = "";
            this.scenarioName = "";
            this.computerName = "";
            this.iP = "";
        }

        /// <summary>
        /// Log kind
        /// </summary>
        public LogKind StatusKind
        {
            get { return this.statusKind; }
            set { this.statusKind = value; }
        }

        /// <summary>
        /// Date and time
        /// </summary>
        public string DateTime
        {
            get { return this.dateTime; }
            set { this.dateTime = value; }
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
        /// Scenario name
        /// </summary>
        public string ScenarioName
        {
            get { return this.scenarioName; }
            set { this.scenarioName = value; }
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
        /// IP address
        /// </summary>
        public string IP
        {
            get { return this.iP; }
            set { this.iP = value; }
        }
    }
}
