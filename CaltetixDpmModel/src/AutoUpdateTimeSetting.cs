/*
 * Describes when and how automatic updates run for one target, identified by computer name, group
 * ID and name, MAC address and UUID. It holds the mode, whether setup runs at once or at logon, an
 * interval, a retry count, a time of day, weekdays, a start and end time, and three flags for
 * logon, logoff and execution-time behaviour. The constructor gives every field a defined value:
 * mode ConstantlyOFF, setup mode Immediately, empty strings, zero numbers, false flags, and new
 * MacAddressInfo and WeekDay objects. No member here reads one field to decide another, so which
 * fields apply for a given mode is left to the consumer.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 自動更新の時刻設定情報
    /// </summary>
    public class AutoUpdateTimeSetting
    {
        private AuMode auMode;
        private string computerName;
        private string groupId;
        private string groupName;
        private int internalTime;
        private MacAddressInfo macAddress;
        private int retryCount;
        private AuSetupMode setupMode;
        private int time;
        private string uuid;
        private WeekDay weekDay;
        private bool logOnNoExecute;
        private bool logOffWait;
        private bool executeTimeFlag;
        private int startTime;
        private int endTime;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoUpdateTimeSetting()
        {
            auMode = AuMode.ConstantlyOFF;
            computerName = "";
            groupId = "";
            groupName = "";
            internalTime = 0;
            // MacAddressInfo and WeekDay are created here so callers can set their members
            // straight away without a null check. The setters still allow replacing them with any
            // value, null included.
            macAddress = new MacAddressInfo();
            retryCount = 0;
            setupMode = AuSetupMode.Immediately;
            time = 0;
            uuid = "";
            weekDay = new WeekDay();
            logOnNoExecute = false;
            // Sets logOffWait through its property, which only stores the value, so the result is
            // the same as assigning the field.
            this.LogOffWait = false;
            executeTimeFlag = false;
            startTime = 0;
            endTime = 0;
        }

        /// <summary>
        /// 自動更新実行モード
        /// </summary>
        public AuMode AuMode
        {
            get { return auMode; }
            set { auMode = value; }
        }

        /// <summary>
        /// コンピュータ名
        /// </summary>
        public string ComputerName
        {
            get { return computerName; }
            set { computerName = value; }
        }

        /// <summary>
        /// グループID
        /// </summary>
        public string GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        /// <summary>
        /// グループ名
        /// </summary>
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// インターバル時間（単位時間）
        /// </summary>
        public int InternalTime
        {
            get { return internalTime; }
            set { internalTime = value; }
        }

        /// <summary>
        /// MACアドレス
        /// </summary>
        public MacAddressInfo MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

        /// <summary>
        /// リトライ回数
        /// </summary>
        public int RetryCount
        {
            get { return retryCount; }
            set { retryCount = value; }
        }

        /// <summary>
        /// 設定モードを即時実行[0]／ログオンで実行[1]
        /// </summary>
        public AuSetupMode SetupMode
        {
            get { return setupMode; }
            set { setupMode = value; }
        }

        /// <summary>
        /// 時分情報。
        /// </summary>
        public int Time
        {
            // Time, StartTime and EndTime are ints with no conversion here, so how hours and
            // minutes are encoded is whatever the caller writes and reads.
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// UUID
        /// </summary>
        public string UUID
        {
            get { return uuid; }
            set { uuid = value; }
        }

        /// <summary>
        /// 曜日
        /// </summary>
        public WeekDay WeekDay
        {
            get { return weekDay; }
            set { weekDay = value; }
        }

        /// <summary>
        /// ログオン時に実行していない場合にも適用
        /// :true ログオンしていなくても自動更新を実行する
        /// :false ログオンしていなくても自動更新を実行しない
        /// </summary>
        public bool LogOnNoExectue
        {
            // The property is spelled LogOnNoExectue while its field is logOnNoExecute, and
            // callers must use the property spelling.
            get { return this.logOnNoExecute; }
            set { this.logOnNoExecute = value; }
        }

        /// <summary>
        ///  ログオフ時に実行している場合、ログオフせずに自動更新を実行するか？
        /// true:ログオフせずに自動更新
        /// false:ログオフする
        /// </summary>
        public bool LogOffWait
        {
            get { return this.logOffWait; }
            set { this.logOffWait = value; }
        }

        /// <summary>
        /// 自動実行とは、
        /// :true は一定時間・一定・曜日
        /// :false は終了時間
        /// </summary>
        public bool ExecuteTimeFlag
        {
            get { return this.executeTimeFlag; }
            set { this.executeTimeFlag = value; }
        }

        /// <summary>
        /// 開始時刻
        /// </summary>
        public int StartTime
        {

            get { return this.startTime; }
            set { this.startTime = value; }
        }

        /// <summary>
        /// 終了時刻
        /// </summary>
        public int EndTime
        {
            get { return this.endTime; }
            set { this.endTime = value; }
        }
        
    }
}
