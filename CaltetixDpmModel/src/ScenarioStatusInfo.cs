/*
 * Progress of a backup or restore scenario as the management server reports it: times,
 * disk and partition counters, transferred and checked sizes with their unit, target counts,
 * remaining time, percent, the button state and the backup/restore scenario type.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Backup/restore scenario status
    /// </summary>
    [System.Serializable]
    public class ScenarioStatusInfo
    {
        private string scenarioName;
        private string startTimeScenario;
        private string endTimeScenario;
        private int totalDiskNum;
        private int diskNum;
        private int partitionNumber;
        private int totalPartition;
        private int currentDiskNum;
        private int currentPartitionNum;
        private bool verify;
        private ulong transferSize;
        private ulong transferMaxSize;
        private ulong checkedSize;
        private ulong checkedMaxSize;
        private string sizeUnit;
        private int startTargetNum;
        private int nowTargetNum;
        private string remainderTime;
        private int progress;
        private int button;
        private BRScenarioType scenarioType;

        /// <summary>
        /// Constructor
        /// </summary>
        public ScenarioStatusInfo()
        {
            this.scenarioName = "";
            this.startTimeScenario = "";
            this.endTimeScenario = "";
            this.totalDiskNum = 0;
            this.diskNum = 0;
            this.partitionNumber = 0;
            this.totalPartition = 0;
            this.currentDiskNum = 0;
            this.currentPartitionNum = 0;
            this.verify = false;
            this.transferSize = 0;
            this.transferMaxSize = 0;
            this.checkedSize = 0;
            this.checkedMaxSize = 0;
            this.sizeUnit = "";
            this.startTargetNum = 0;
            this.nowTargetNum = 0;
            this.remainderTime = "";
            this.progress = 0;
            this.button = 0;
            this.scenarioType = BRScenarioType.Unknown;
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
        /// Start time
        /// </summary>
        public string StartTimeScenario
        {
            get { return this.startTimeScenario; }
            set { this.startTimeScenario = value; }
        }

        /// <summary>
        /// End time
        /// </summary>
        public string EndTimeScenario
        {
            get { return this.endTimeScenario; }
            set { this.endTimeScenario = value; }
        }

        /// <summary>
        /// Number of disks
        /// </summary>
        public int TotalDiskNum
        {
            get { return this.totalDiskNum; }
            set { this.totalDiskNum = value; }
        }

        /// <summary>
        /// Disk number
        /// </summary>
        public int DiskNum
        {
            get { return this.diskNum; }
            set { this.diskNum = value; }
        }

        /// <summary>
        /// Partition number
        /// </summary>
        public int PartitionNumber
        {
            get { return this.partitionNumber; }
            set { this.partitionNumber = value; }
        }

        /// <summary>
        /// Number of partitions
        /// </summary>
        public int TotalPartition
        {
            get { return this.totalPartition; }
            set { this.totalPartition = value; }
        }

        /// <summary>
        /// Current disk
        /// </summary>
        public int CurrentDiskNum
        {
            get { return this.currentDiskNum; }
            set { this.currentDiskNum = value; }
        }

        /// <summary>
        /// Current partition
        /// </summary>
        public int CurrentPartitionNum
        {
            get { return this.currentPartitionNum; }
            set { this.currentPartitionNum = value; }
        }

        /// <summary>
        /// Verify flag
        /// </summary>
        public bool Verify
        {
            get { return this.verify; }
            set { this.verify = value; }
        }

        /// <summary>
        /// Transferred size
        /// </summary>
        public ulong TransferSize
        {
            get { return this.transferSize; }
            set { this.transferSize = value; }
        }

        /// <summary>
        /// Size to transfer
        /// </summary>
        public ulong TransferMaxSize
        {
            get { return this.transferMaxSize; }
            set { this.transferMaxSize = value; }
        }

        /// <summary>
        /// Checked size
        /// </summary>
        public ulong CheckedSize
        {
            get { return this.checkedSize; }
            set { this.checkedSize = value; }
        }

        /// <summary>
        /// Size to check
        /// </summary>
        public ulong CheckedMaxSize
        {
            get { return this.checkedMaxSize; }
            set { this.checkedMaxSize = value; }
        }

        /// <summary>
        /// Unit of the sizes
        /// </summary>
        public string SizeUnit
        {
            get { return this.sizeUnit; }
            set { this.sizeUnit = value; }
        }

        /// <summary>
        /// Targets at start
        /// </summary>
        public int StartTargetNum
        {
            get { return this.startTargetNum; }
            set { this.startTargetNum = value; }
        }

        /// <summary>
        /// Targets now
        /// </summary>
        public int NowTargetNum
        {
            get { return this.nowTargetNum; }
            set { this.nowTargetNum = value; }
        }

        /// <summary>
        /// Remaining time
        /// </summary>
        public string RemainderTime
        {
            get { return this.remainderTime; }
            set { this.remainderTime = value; }
        }

        /// <summary>
        /// Progress (percent)
        /// </summary>
        public int Progress
        {
            get { return this.progress; }
            set { this.progress = value; }
        }

        /// <summary>
        /// Button state
        /// </summary>
        public int Button
        {
            get { return this.button; }
            set { this.button = value; }
        }

        /// <summary>
        /// Scenario type
        /// </summary>
        public BRScenarioType ScenarioType
        {
            get { return this.scenarioType; }
            set { this.scenarioType = value; }
        }
    }
}
