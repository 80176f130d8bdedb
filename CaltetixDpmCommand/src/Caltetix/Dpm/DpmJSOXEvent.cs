/*
 * Writes one audit line per management action to the JSOX log, with an event ID that keeps
 * counting across process restarts. A DpmJSOXEvent picks up the host name, the process and the
 * user and remote host from thread context when it is built. The caller then sets the action and
 * object fields and calls Success or Failure. Output gets the next ID from the IDGenerator
 * singleton, which takes a lock, increments the counter and saves it to the settings file on every
 * call. Output then writes every field, each in double quotes, as one comma-separated line to
 * DpmLog.JSOX.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace Caltetix.Dpm
{
    /// <summary>
    /// This enum defines the actions of jsox event.
    /// The numbers of enum are defined in Agent Operation Recording Specification.
    /// </summary>
    internal enum ActionKind
    {
        /// <summary>
        /// Members after None count up from 1, and Output writes the member name through ToString,
        /// so renaming a member changes the logged text.
        /// </summary>
        None = 0,
        /// <summary>
        /// 認証(Authentication)
        /// </summary>
        Authentication,
        /// <summary>
        /// 認可(Access Control)
        /// </summary>
        AccessControl,
        /// <summary>
        /// コンテンツアクセス (Content Access)
        /// </summary>
        ContentAccess,
        /// <summary>
        /// 管理アクション(Management Action)
        /// </summary>
        ManagementAction
    }

    /// <summary>
    /// Each value is also an index into _actResultMsg, so the members and that array must keep the
    /// same order and count: None gives an empty field, Success gives "Success" and Failure gives
    /// "Failure".
    /// </summary>
    public enum ActionResultKind
    {
        None = 0,
        /// <summary>
        /// 成功して終了
        /// </summary>
        Success,
        /// <summary>
        /// 失敗した場合に出力する。
        /// </summary>
        Failure
    }

    /// <summary>
    /// Output logs these by member name (for example AddComputer), so the numeric values never
    /// appear in the log line.
    /// </summary>
    internal enum ObjectActionKind
    {
        None = 0,
        /// <summary>
        /// アクセス権要求
        /// </summary>
        GetAccessPrivilege = 1,
        /// <summary>
        /// アクセス権解放
        /// </summary>
        ReleaseAccessPrivilege,
        /// <summary>
        /// ライセンスの登録
        /// </summary>
        AddLicense,
        /// <summary>
        /// ライセンスの削除
        /// </summary>
        DeleteLicense,
        /// <summary>
        /// マシンの登録
        /// </summary>
        AddComputer,
        /// <summary>
        /// マシンの削除
        /// </summary>
        DeleteComputer,
        /// <summary>
        /// マシンのスケジュールを登録
        /// </summary>
        AddComputerSchedule,
        /// <summary>
        /// マシン名を変更
        /// </summary>
        UpdateComputerName,
        /// <summary>
        /// マシンのネットワーク情報の変更
        /// </summary>
        UpdateComputerNetWork,
        /// <summary>
        /// マシンの移動
        /// </summary>
        MoveComputer,
        /// <summary>
        /// ターゲット機毎の情報一時保存領域からティザードオープンメディアへの情報移動
        /// </summary>
        DeleteTgtSpecInfo,
        /// <summary>
        /// グループの新規追加
        /// </summary>
        AddGroup,
        /// <summary>
        /// グループ内のマシン単位スケジュールの一括設定
        /// </summary>
        UpdateGroup,
        /// <summary>
        /// グループのネットワーク情報、グループ内のマシンのネットワーク情報の一括変更
        /// </summary>
        UpdateNetWorkForGroup,
        /// <summary>
        /// グループの削除
        /// </summary>
        DeleteGroup,
        /// <summary>
        /// シナリオグループの作成
        /// </summary>
        AddScenarioGroup,
        /// <summary>
        /// シナリオグループの変更
        /// </summary>
        UpdateScenarioGroup,
        /// <summary>
        /// シナリオグループの削除
        /// </summary>
        DeleteScenarioGroup,
        /// <summary>
        /// シナリオの登録
        /// </summary>
        AddScenario,
        /// <summary>
        /// シナリオの変更
        /// </summary>
        UpdateScenario,
        /// <summary>
        /// シナリオの削除
        /// </summary>
        DeleteScenario,
        /// <summary>
        /// シナリオの移動
        /// </summary>
        MoveScenario,
        /// <summary>
        /// シナリオのコマンド行の変更
        /// </summary>
        ChangeParameterFile,
        /// <summary>
        /// Windows用ターゲット準備設定
        /// </summary>
        SetWindowsPrepInfo,
        /// <summary>
        /// Linux用ターゲット準備設定
        /// </summary>
        SetLinuxPrepInfo,
        /// <summary>
        /// マシンの電源ON
        /// </summary>
        ComputerPowerOn,
        /// <summary>
        /// マシンの電源OFF
        /// </summary>
        ComputerPowerOff,
        /// <summary>
        /// マシンの再起動
        /// </summary>
        ComputerReboot,
        /// <summary>
        /// グループ単位のマシンの電源ON
        /// </summary>
        ComputerPowerOnForGroup,
        /// <summary>
        /// グループ単位のマシンの電源OFF
        /// </summary>
        ComputerPowerOffForGroup,
        /// <summary>
        /// シナリオ実行の開始
        /// </summary>
        ScenarioExecutionStart,
        /// <summary>
        /// シナリオ実行の中止
        /// </summary>
        ScenarioExecutionStop,
        /// <summary>
        /// グループ単位でのシナリオ実行開始
        /// </summary>
        ScenarioExecutionStartForGroup,
        /// <summary>
        /// グループ単位でのシナリオ実行中止
        /// </summary>
        ScenarioExecutionStopForGroup,
        /// <summary>
        /// 全ターゲット機への再設定の発行
        /// </summary>
        ClearAllStatus,
        /// <summary>
        /// 最終実行状況の削除
        /// </summary>
        ClearClientStatus,
        /// <summary>
        /// Detail Set の変更
        /// </summary>
        UpdateDetailSet,
        /// <summary>
        /// ダウンロードオプションの変更
        /// </summary>
        UpdateDowloadOption,
        /// <summary>
        /// Guard Parameter の変更
        /// </summary>
        UpdateGuardParameter,
        /// <summary>
        /// 自動アップデートの設定の変更
        /// </summary>
        SetAutoUpdateOption,
        /// <summary>
        /// 自動アップデートの結果最大保存数の変更
        /// </summary>
        SetMaxNumberOfAutoUpdateResultLog,
        /// <summary>
        /// 自動アップデートの結果のログの削除
        /// </summary>
        DeleteAutoUpdateResultLog,
        /// <summary>
        /// シナリオ実行結果の削除
        /// </summary>
        DeleteScenarioExecutionResultLog,
        /// <summary>
        /// 配置場所を判別する方法としてDHCPの情報
        /// </summary>
        ChangePlaceDHCP,
        /// <summary>
        /// ターゲット機毎の連続実行シナリオの変更
        /// </summary>
        UpdateAssignScenario,
        /// <summary>
        /// グループ単位の連続実行シナリオの変更
        /// </summary>
        UpdateAssignScheduleForGroup,
        /// <summary>
        /// 自動ダウンロード開始時刻の変更
        /// </summary>
        UpdateAutoDownLoadSchedule,
        /// <summary>
        /// 自動アップデートの時間を変更
        /// </summary>
        SetAutoUpdateTime,
        /// <summary>
        /// グループ単位で自動アップデートの時間を変更
        /// </summary>
        SetAutoUpdateTimeForGroup,
        /// <summary>
        /// グループ一覧のの情報の取得
        /// </summary>
        GetAllGroupSummaryInformation,
        /// <summary>
        /// すべてのグループ名を取得
        /// </summary>
        GetAllGroupNames,
        /// <summary>
        /// グループのスケジュール設定と最終実行状況を取得
        /// </summary>
        GetGroupInformation,
        /// <summary>
        /// インベントリ情報一覧を取得
        /// </summary>
        GetAllComputerProperty,
        /// <summary>
        /// ターゲット機のスケジュール情報とティザードオープンメディアの情報を取得
        /// </summary>
        GetTargetInformation,
        /// <summary>
        /// グループ内のturgetのスケジュール情報と状態を取得
        /// </summary>
        GetTargetInformationOfGroup,
        /// <summary>
        /// シナリオグループの情報を取得
        /// </summary>
        GetScenarioGroupInformation,
        /// <summary>
        /// シナリオの情報を取得
        /// </summary>
        GetScenarioInformation,
        /// <summary>
        /// グループに適用されているシナリオの情報を取得
        /// </summary>
        GetScenarioInformationOfGroup,
        /// <summary>
        /// These account members have no descriptions and continue the numbering after
        /// GetScenarioInformationOfGroup.
        /// </summary>
        LogOn,
        LogOff,
        AddAccount,
        DeleteAccount,
        UpdateAccount,
        UpdatePassword,
        GetAllAccounts,
        GetAccount
    }

    /// <summary>
    /// Each value indexes _opKindMsg: None gives an empty field and OP_ALL gives "ALL".
    /// </summary>
    internal enum OpeartionKind
    {
        None = 0,
        OP_ALL
    }

    /// <summary>
    /// The caller fills the public fields and then calls Success or Failure once. Both catch every
    /// exception and turn it into a trace warning, so a logging failure never reaches the caller's
    /// operation.
    /// </summary>
    internal class DpmJSOXEvent : JSOXEvent
    {
       
        /// <summary>
        /// Set in the constructor and written in the line three times: as LocalHostName, in the
        /// slot marked AgentHostName, and in the slot marked LocalHostName.
        /// </summary>
        private string MachineName = string.Empty;

        #region Public events
        /// <summary>
        /// This field contains "&lt;User Name&gt;" defined in Agent Operation
        /// Recording Specification which user authenticated in DPM Server.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// The host name specified by position "&lt;Remote Host Name&gt;" or 
        /// "&lt;Source Host Name&gt;" defined in Agent Operation Recording Specification
        /// where the user request the management operation.
        /// If the user uses Management Server on a different host, the host name is that
        /// of Management Server host.
        /// </summary>
        public string RemoteHostName { get; set; }

        /// <summary>
        /// The host name of the host where the JSOX event takes place.
        /// </summary>
        public string LocalHostName
        {
            get { return MachineName; }
        }

        /// <summary>
        /// Taken from the current process when the event is built; the process name and PID fill
        /// the ProcessType and PID columns.
        /// </summary>
        private string ProcessName = Process.GetCurrentProcess().ProcessName;

        private int PID = Process.GetCurrentProcess().Id;

        /// <summary>
        /// The countent msg of the Comment field defined in Agent Operation Recording Specification.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// The detailed logging of action concerned with the action field defined in Agent Operation Recording Specification.
        /// </summary>
        public ActionKind ActionType { get; set; }

        /// <summary>
        /// The action result concerned with the action-result field defined in Agent Operation Recording Specification.
        /// </summary>
        public ActionResultKind ActionResultType { get; set; }

       /// <summary>
        /// The detail information of user action concerned with the Object-info field defined in Agent Operation Recording Specification.
        /// </summary>
        public string ObjectInfo { get; set; }

        /// <summary>
        /// Defining the object-action kind of the Object-action defined in Agent Operation Recording Specification.
        /// </summary>
        public ObjectActionKind ObjectAction { get; set; }

        /// <summary>
        /// The Object-loctation field defined in Agent Operation Recording Specification.
        /// </summary>
        public string ObjectLocation { get; set; }

        /// <summary>
        /// The detail information of user action concerned with the Before-Chg-info field defined in Agent Operation Recording Specification.
        /// </summary>
        public string BeforeChgInfo { get; set; }

        /// <summary>
        /// Thethe detail information of user action concerned with the After-Chg-info field defined in Agent Operation Recording Specification.
        /// </summary>
        public string AfterChgInfo { get; set; }

        /// <summary>
        ///  Defining the operation-id kind of the Operation-id defined in Agent Operation Recording Specification.
        /// </summary>
        public OpeartionKind OperationID { get; set; }

        /// <summary>
        /// Defining the log-type kind of the Log-type defined in Agent Operation Recording Specification.
        /// </summary>
        public string LogType { get; set; }
        /// <summary>
        /// Defining the Agent-host-name kind of the Agent-host-name defined in Agent Operation Recording Specification.
        /// </summary>
        public string AgentHostName { get; set; }
        /// <summary>
        /// Written as given; a null value becomes an empty quoted field.
        /// </summary>
        public string RequestHostName { get; set; }
        public string RequestHostPort { get; set; }
        public string ReceiveHostName { get; set; }
        public string ReceiveHostPort { get; set; }

        #endregion

        /// <summary>
        /// Convert OpeartionKind enum to string defined in Agent Operation Recording Specification.
        /// </summary>
        private string[] _opKindMsg = new string[] 					{
						"", 							
						//OpeartionKind.OP_ALL
						"ALL", 												
					};

        /// <summary>
        /// Convert ActionResultKind enum to string defined in Agent Operation Recording Specification.
        /// </summary>
        private string[] _actResultMsg = new string[] 					{
						"", 							
						//ActionResultKind.Success
						"Success", 												
						//ActionResultKind.Failure
						"Failure",												
					};

      
        /// <summary>
        /// Constructor.get the LocalHost and  DPMSystem's UserName and RemoteHostName from thread object context.
        /// </summary>
        public DpmJSOXEvent()
        {
            // Falls back from the DNS host name to Environment.MachineName, and then to an empty
            // string, so building an event never throws because of host lookup.
            try
            {
                MachineName = Dns.GetHostName();
            }
            catch
            {
                try
                {
                    MachineName = Environment.MachineName;
                }
                catch
                {
                    MachineName = string.Empty;
                }
            }

            try
            {
                // Any exception while reading the thread context leaves the user empty instead of
                // failing the construction.
                UserName = GetStringValue(JSOXThreadContext.GetValue()["JSOX_USER"] as string);
            }
            catch
            {
                UserName = string.Empty;
            }

            try
            {
                // Same guard as above for the remote host key.
                RemoteHostName = GetStringValue(JSOXThreadContext.GetValue()["REMOTE_MACHINE"] as string);
            }
            catch
            {
                RemoteHostName = string.Empty;
            }
        }

        /// <summary>
        /// Turns null or empty into string.Empty, so every field is written as "" rather than being
        /// left out.
        /// </summary>
        public string GetStringValue(string val)
        {
            return !string.IsNullOrEmpty(val)
                        ? val
                        : string.Empty;
        }

        private static string EscapeField(string val)
        {
            return val.Replace("\"", "\"\"").Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
        }

        /// <summary>
        /// Returns 0 when the generator fails, for example if the settings path could not be read,
        /// so an event ID of 0 in the log marks a failed ID lookup.
        /// </summary>
        private static uint GetId()
        {
            try
            {
                return IDGenerator.Instance.Id;
            }
            catch (Exception ex)
            {
                DpmLog.Trace.Warn("Faile to get event id.", ex);
            }

            return 0;
        }


        /// <summary>
        /// Logs a success with an empty comment.
        /// </summary>
        public override void Success()
        {
            Success(string.Empty);
        }

        public void Success(string comment)
        {
            try
            {
                Output(ActionResultKind.Success, comment);
            }
            catch (Exception ex)
            {
                DpmLog.Trace.Warn("Faile to output jsox event.", ex);
            }
        }

        /// <summary>
        /// Unlike Success, the comment is required; a null comment still ends up as an empty field
        /// through GetStringValue.
        /// </summary>
        public override void Failure(string comment)
        {
            try
            {
                Output(ActionResultKind.Failure, comment);
            }
            catch (Exception ex)
            {
				DpmLog.Trace.Warn("Faile to output jsox event.", ex);
            }
        }

        /// <summary>
        /// Sets the result and comment on this instance first, so the line shows the result passed
        /// in and not any earlier value of ActionResultType.
        /// </summary>
        private void Output(ActionResultKind resultType, string comment)
        {
            ActionResultType = resultType;
            Comment = GetStringValue(comment);

            // The order of this array is the column order of the output line. The result and
            // operation columns index string tables, so an enum value outside those tables throws
            // IndexOutOfRangeException, which Success or Failure catch.
            string[] _datas = new string[] {
			// [EventID]
			"" + GetId(),
			// [ActiveDateTime]
			string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", DateTime.Now), 
			// [ProcessType]
			ProcessName, 
			// [LocalHostName]
			LocalHostName,
			// [ActionType]
			"" + ActionType, 
			// [ActionResultType]
			_actResultMsg[(int)ActionResultType], 
			// [PID]
			PID.ToString(),			
			// [UserName]
			UserName, 
			// [ObjectInfo]
			ObjectInfo, 
			// [ObjectActionType]
			"" + ObjectAction, 
			// [ObjectLocation]
			ObjectLocation, 
			// [BeforeChgInfo]
			BeforeChgInfo, 
			// [AfterChgInfo]
			AfterChgInfo, 
			//[RequestHostName]
			RequestHostName,
			//[RequestHostPort] 
			RequestHostPort,
			//[ReceiveHostName]
			ReceiveHostName,
			//[ReceiveHostPort]
			ReceiveHostPort,
			// [OperationID]
			_opKindMsg[(int)OperationID],
			// [LogType]
			LogType,
			// [AgentHostName]
			LocalHostName, 																
			// [RemoteHostName] 
			RemoteHostName,
			// [LocalHostName] 
			MachineName,																																					
			// [HostName]
			AgentHostName,
			// [Comment] 
			Comment, };

            // Every element but the last is written as "value", with a trailing comma; the last is
            // written without one. For example, the elements a, null and b become "a","","b".
            StringBuilder strLog = new StringBuilder();

            //Connect the log string clauses
            int i;
            for (i = 0; i < _datas.Length - 1; i++)					{
                strLog.AppendFormat("\"{0}\",", EscapeField(GetStringValue(_datas[i])));		
            }
            // After the loop, i equals the last index, so this writes only the final element,
            // Comment, which is never null because Comment was set through GetStringValue.
            strLog.AppendFormat("\"{0}\"", EscapeField(GetStringValue(_datas[i])));				

            //output the jsox log 	
            DpmLog.JSOX.Info(strLog.ToString());					
        }
	}

	/// <summary>
	/// JSox ID を発行するためのクラスです
	/// </summary>
	internal class IDGenerator
	{
		/// <summary>
		/// The Win32 profile-file functions, called with Unicode strings, read and write the
		/// EventID key in the JSOXEvent section of the settings file.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
		[System.Runtime.InteropServices.DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

		/// <summary>
		/// Created on first access to Instance and then shared by every event in the process.
		/// </summary>
		private static IDGenerator _instance;
		private IDGenerator() { }

		/// <summary>
		/// インスタンスを取得します
		/// </summary>
		public static IDGenerator Instance
		{
			get
			{
				// Creation happens under the same lock as Id, so two threads cannot create two
				// generators with separate counters.
				lock (_lockObj)
				{
					if (_instance == null)
					{
						// インスタンスを新規作成
						_instance = new IDGenerator();
					}
				}
				return _instance;
			}
		}

		/// <summary>
		/// 次のIDを取得します。
		/// </summary>
		public uint Id
		{
			// Holding the lock for the whole step of read, increment, wrap and write means each
			// caller gets a distinct ID, and the file always holds the last ID handed out.
			get
			{
				lock (_lockObj)
				{
					// The file is read only while the in-memory counter is 0, which in practice
					// means once per process. If the file holds 41, the first call returns 42 and
					// writes 42.
					if (_id == 0)
					{
						ReadFromFile();
					}

					_id++;

					// The largest ID returned is 2,147,483,648; the next call returns 1.
					if (_id > _MAX_ID)
					{
						_id = _MIN_ID;
					}

					// The counter is saved on every call, so a restart carries on from the last ID
					// written.
					WriteToFile();
					return _id;
				}
			}
		}

		/// <summary>
		/// データをファイルから読み込みます。
		/// </summary>
		private void ReadFromFile()
		{
			// The read buffer holds up to 100 characters, which is far more than the digits of any
			// stored ID.
			const int maxSizeOfBuffer = 100;
			var retVal = new System.Text.StringBuilder(maxSizeOfBuffer);
			try
			{
				GetPrivateProfileString(_section, _key, "", retVal, maxSizeOfBuffer, _filePath);
			}
			catch (Exception ex)
			{
				DpmLog.Trace.Info(ex.Message);
			}

			uint result;
			// A missing, empty or non-numeric value leaves result at 0, so numbering starts again
			// at 1 and the failure is logged at Info level.
			if (!uint.TryParse(retVal.ToString(), out result))
			{
				DpmLog.Trace.InfoFormat("Failed to Read jsox event id from \"{0}\". retVal={1}", _filePath, retVal.ToString());
			}

			_id = result;
		}

		public void WriteToFile()
		{
			WritePrivateProfileString(_section, _key, _id.ToString(), _filePath);
		}


		/// <summary>
		/// The section and key under which the counter is stored in the settings file.
		/// </summary>
		private static string _section = "JSOXEvent";
		private static string _key = "EventID";
		private uint _id;
		/// <summary>
		/// Read from the application state of the current HTTP request the first time the type is
		/// used, so that first use must happen while a request is being handled.
		/// </summary>
		private static string _filePath = HttpContext.Current.Application["DpmIniFile"] as string;
		private static object _lockObj = new object();
		/// <summary>
		/// 2u &lt;&lt; 30 equals 2^31, or 2,147,483,648.
		/// </summary>
		private static uint _MAX_ID = (2u << 30);
		private static uint _MIN_ID = 1;		
	}
}
