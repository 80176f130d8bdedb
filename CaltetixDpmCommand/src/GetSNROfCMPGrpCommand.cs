/*
 * Carries a request about which computers under a group have a scenario applied, plus the reply's
 * flag and count. The send side holds a group ID, a page number, a requested count, one scenario
 * name and two name lists. The reply side holds a ReflectSign and a total count. The two lists are
 * created empty with the command, so callers can add to them without assigning new lists, while
 * the single scenario name starts as null.
 */
namespace Caltetix.Dpm.Command
{
    using System.Collections.Generic;
    using Caltetix.Dpm.Model;

    /// <summary>
    /// 指定コンピュータグループ下にてシナリオが反映されているコンピュータを取得  API63
    /// </summary>
    public class GetSNROfCMPGrpCommand : WinlinuxCommand
    {
        /// <summary>
        /// 送信パラメータのグループIDを取得・設定します
        /// </summary>
        private string sendGroupId = string.Empty;
        
        /// <summary>
        /// 送信パラメータのページ数を取得・設定します
        /// </summary>
        private int sendNum;

        /// <summary>
        /// 送信パラメータのシナリオ一覧を取得・設定します
        /// </summary>
        private string scenarioName;

        /// <summary>
        /// RecScenarioNamelist
        /// </summary>
        private List<string> scenarioNameList = new List<string>();

        /// <summary>
        /// RecComputerNamelist
        /// </summary>
        private List<string> computerNameList = new List<string>();

        /// <summary>
        /// 受信パラメータの経過フラグを取得・設定します
        /// </summary>
        private ReflectSign reflectSign;

        /// <summary>
        /// 送信パラメータの要求件数を取得・設定します
        /// </summary>
        private int sendCount;

        /// <summary>
        /// 受信パラメータのコンピュータ数を取得・設定します
        /// </summary>
        private int allCount;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetSNROfCMPGrpCommand() 
        {
            SendRequestID = 63;
            IsOldApi = false;
            // Uses the APIREQ_GetComputerNameFromScenario constant on the shared ID 63, even
            // though GetComputerNameFromScenarioCommand exists separately as an old-API command.
            SendRequestType = WinlinuxCommand.APIREQ_GetComputerNameFromScenario;
        }
        
        /// <summary>
        /// 送信パラメータのグループIDを取得・設定します
        /// </summary>
        public string SendGroupId
        {
            get { return this.sendGroupId; }
            set { this.sendGroupId = value; }
        }
        
        /// <summary>
        /// 送信パラメータのページ数を取得・設定します
        /// </summary>
        public int SendNum
        {
            // Zero by default and stored without range checks.
            get { return this.sendNum; }
            set { this.sendNum = value; }
        }
        
        /// <summary>
        /// 送信パラメータのシナリオ一覧を取得・設定します
        /// </summary>
        public string ScenarioName
        {
            // Separate from ScenarioNameList; nothing here keeps the single name and the list
            // consistent, so both can be set at once.
            get { return this.scenarioName; }
            set { this.scenarioName = value; }
        }
        
        /// <summary>
        /// 受信パラメータの経過フラグを取得・設定します
        /// </summary>
        public ReflectSign ReflectSign
        {
            // Starts as the default value of the ReflectSign type until a reply assigns it.
            get { return this.reflectSign; }
            set { this.reflectSign = value; }
        }
        
        /// <summary>
        /// 送信パラメータの要求件数を取得・設定します
        /// </summary>
        public int SendCount
        {
            get { return this.sendCount; }
            set { this.sendCount = value; }
        }

        /// <summary>
        /// 送信パラメータのシナリオ一覧を取得・設定します
        /// </summary>
        public List<string> ScenarioNameList
        {
            // Returns the list created with the command, so Add calls on it change what gets sent;
            // the setter replaces the list entirely.
            get { return this.scenarioNameList; }
            set { this.scenarioNameList = value; }
        }

        /// <summary>
        /// 送信パラメータのUUIDまたはコンピュータ名一覧を取得・設定します
        /// </summary>
        public List<string> ComputerNameList
        {
            // Holds UUIDs or computer names in one list, and nothing here records which kind each
            // entry is.
            get { return this.computerNameList; }
            set { this.computerNameList = value; }
        }
        
        /// <summary>
        /// 受信パラメータのコンピュータ数を取得・設定します
        /// </summary>
        public int AllCount
        {
            // Zero until a reply sets it, and independent of SendCount and of the lengths of the
            // lists.
            get { return this.allCount; }
            set { this.allCount = value; }
        }
    }
}
