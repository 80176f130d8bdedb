/*
 * Gathers what the console knows and plans for one client computer. That covers its machine data,
 * whether a scenario is assigned and scheduled and when, its scenario progress, forced-shutdown
 * and client-password settings, a client schedule with an execution time and weekday, and a
 * file-operation request. The constructor gives every member a non-null starting value, so a new
 * instance can be read field by field without null checks. Afterwards the setters accept anything,
 * including null.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// クライアント情報
    /// </summary>
    public class ComputerInfo :
        IComputerInfo
    {
        /// <summary>
        /// マシン情報
        /// </summary>
        private IMachineInfo machineInfo;
        /// <summary>
        /// シナリオ発行フラグ
        /// </summary>
        private bool assign;
        /// <summary>
        /// シナリオスケジュールの有無フラグ
        /// </summary>
        private int scenarioSchedule;
        /// <summary>
        /// シナリオ発行予定日時  
        /// </summary>
        private string scheduleTime;
        /// <summary>
        /// シナリオ進捗情報
        /// </summary>
        private ScenarioProgressInfo scenarioProgress;
        /// <summary>
        /// シャットダウン強制実施フラグ
        /// </summary>
        private int shutdownForcibly;
        /// <summary>
        /// パスワードの有無フラグ
        /// </summary>
        private bool isClientPasswd;
        /// <summary>
        /// クライアントパスワード 
        /// </summary>
        private string clientPasswd;

        /// <summary>
        /// クライアントスケジュール有無フラグ
        /// </summary>
        private bool computerSchedule;
        /// <summary>
        /// 実行時間指定の有無フラグ
        /// </summary>
        private bool timing;
        /// <summary>
        /// 実行時間指定
        /// </summary>
        private ExecutionTime executionTime;
        /// <summary>
        /// 曜日指定
        /// </summary>
        private WeekDay weekDay;

        /// <summary>
        /// ファイル転送要求用
        /// ファイル操作時の情報格納
        /// </summary>
        private IComputerFileInfo computerFileInfo;


        /// <summary>
        /// クライアント情報保存インスタンスの生成
        /// </summary>
        public ComputerInfo()
        {
            // The machine object comes from ResourceFactory, keyed by interface type, so the
            // concrete class is chosen there. The cast throws InvalidCastException if the returned
            // object does not implement IMachineInfo.
            this.machineInfo = (IMachineInfo)
                ResourceFactory.CreateObject(typeof(IMachineInfo));
            this.assign = false;
            // ScenarioSchedule and ShutdownForcibly are ints although their comments call them
            // flags. They start at 0, and nothing here limits them to 0 and 1.
            this.scenarioSchedule = 0;
            // The schedule time is stored as text and starts empty, so reading it as a date is
            // left to the caller.
            this.scheduleTime = "";
            // ScenarioProgressInfo, ExecutionTime and WeekDay are created directly with new, so
            // each computer gets its own objects and none are shared between instances.
            this.scenarioProgress = new ScenarioProgressInfo();
            this.shutdownForcibly = 0;
            this.isClientPasswd = false;
            // The password flag and the password text are separate fields, and nothing keeps
            // IsClientPasswd in step with the contents of ClientPasswd.
            this.clientPasswd = "";

            this.computerSchedule = false;
            this.timing = false;
            this.executionTime = new ExecutionTime();
            this.weekDay = new WeekDay();
            // This assigns through the property, which only stores the value. The result is a
            // ComputerFileInfo whose operation type is GetInfor.
            this.ComputerFileInfo = new ComputerFileInfo();
        }

        /// <summary>
        /// マシン情報プロパティ
        /// </summary>
        public IMachineInfo MachineInfo
        {
            get { return machineInfo; }
            set { machineInfo = value; }
        }

        /// <summary>
        /// シナリオ発行フラグプロパティ
        /// </summary>
        public bool Assign
        {
            get { return assign; }
            set { assign = value; }
        }

        /// <summary>
        /// シナリオスケジュールの有無フラグプロパティ
        /// </summary>
        public int ScenarioSchedule
        {
            get { return scenarioSchedule; }
            set { scenarioSchedule = value; }
        }

        /// <summary>
        /// シナリオ発行予定日時プロパティ
        /// </summary>
        public string ScheduleTime
        {
            get { return scheduleTime; }
            set { scheduleTime = value; }
        }
        /// <summary>
        /// シナリオ進捗情報プロパティ
        /// </summary>
        public ScenarioProgressInfo ScenarioProgress
        {
            get { return scenarioProgress; }
            set { scenarioProgress = value; }
        }

        /// <summary>
        /// シャットダウン強制実施フラグプロパティ
        /// </summary>
        public int ShutdownForcibly
        {
            get { return shutdownForcibly; }
            set { shutdownForcibly = value; }
        }
        /// <summary>
        /// パスワードの有無フラグプロパティ
        /// </summary>
        public bool IsClientPasswd
        {
            get { return isClientPasswd; }
            set { isClientPasswd = value; }
        }

        /// <summary>
        /// クライアントパスワードプロパティ
        /// </summary>
        public string ClientPasswd
        {
            get { return clientPasswd; }
            set { clientPasswd = value; }
        }

        /// <summary>
        /// クライアントスケジュール有無フラグ プロパティ
        /// </summary>
        public bool ComputerSchedule
        {
            get { return computerSchedule; }
            set { computerSchedule = value; }
        }
        /// <summary>
        /// 実行時間指定の有無フラグ　プロパティ
        /// </summary>
        public bool Timing
        {
            get { return timing; }
            set { timing = value; }
        }
        /// <summary>
        /// 実行時間指定　プロパティ
        /// </summary>
        public ExecutionTime ExecutionTime
        {
            get { return executionTime; }
            set { executionTime = value; }
        }
        /// <summary>
        /// 曜日指定　プロパティ
        /// </summary>
        public WeekDay WeekDay
        {
            get { return weekDay; }
            set { weekDay = value; }
        }

        /// <summary>
        /// ファイル転送用
        /// ファイル操作タイプ
        /// </summary>
        /// <remarks>
        /// ファイル転送要求用
        /// ファイル操作時の情報格納
        /// </remarks>
        public IComputerFileInfo ComputerFileInfo
        {
            // Code preparing a file transfer fills the object returned here; assigning a new one
            // replaces the whole request.
            get { return computerFileInfo; }
            set { computerFileInfo = value; }
        }


    }

}
