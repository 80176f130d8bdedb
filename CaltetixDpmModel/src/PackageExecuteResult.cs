/*
 * One package execution result: index, client, machine, package, scenario, MAC, time,
 * status, and (from the detail request only) the result text.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Package execution result
    /// </summary>
    [System.Serializable]
    public class PackageExecuteResult
    {
        private int indexNo;
        private int clientID;
        private string machineName;
        private PackageCreateKind packageType;
        private string packageName;
        private string scenarioName;
        private string macAddress;
        private string executeTime;
        private string executeStatus;
        private string resultDetail;

        /// <summary>
        /// Constructor
        /// </summary>
        public PackageExecuteResult()
        {
            this.indexNo = 0;
            this.clientID = 0;
            this.machineName = "";
            this.packageType = PackageCreateKind.NULL;
            this.packageName = "";
            this.scenarioName = "";
            this.macAddress = "";
            this.executeTime = "";
            this.executeStatus = "";
            this.resultDetail = "";
        }

        /// <summary>
        /// Index number
        /// </summary>
        public int IndexNo
        {
            get { return this.indexNo; }
            set { this.indexNo = value; }
        }

        /// <summary>
        /// Client id
        /// </summary>
        public int ClientID
        {
            get { return this.clientID; }
            set { this.clientID = value; }
        }

        /// <summary>
        /// Machine name
        /// </summary>
        public string MachineName
        {
            get { return this.machineName; }
            set { this.machineName = value; }
        }

        /// <summary>
        /// Package type
        /// </summary>
        public PackageCreateKind PackageType
        {
            get { return this.packageType; }
            set { this.packageType = value; }
        }

        /// <summary>
        /// Package name
        /// </summary>
        public string PackageName
        {
            get { return this.packageName; }
            set { this.packageName = value; }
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
        /// MAC address
        /// </summary>
        public string MacAddress
        {
            get { return this.macAddress; }
            set { this.macAddress = value; }
        }

        /// <summary>
        /// Execution time
        /// </summary>
        public string ExecuteTime
        {
            get { return this.executeTime; }
            set { this.executeTime = value; }
        }

        /// <summary>
        /// Execution status
        /// </summary>
        public string ExecuteStatus
        {
            get { return this.executeStatus; }
            set { this.executeStatus = value; }
        }

        /// <summary>
        /// Result detail
        /// </summary>
        public string ResultDetail
        {
            get { return this.resultDetail; }
            set { this.resultDetail = value; }
        }
    }
}
