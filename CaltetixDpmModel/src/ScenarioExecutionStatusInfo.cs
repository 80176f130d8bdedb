/*
 * Records one computer's scenario execution progress. It holds the machine identifiers (UUID and
 * MAC text), the scenario name and status, an error code and message, phase and file progress
 * counters, and per-image result details. The constructor resets almost every field to a neutral
 * value, so a fresh instance describes a computer with no scenario running and no error. All
 * properties are plain stored values, with no checks and no derived state.
 */
namespace Caltetix.Dpm.Model
{
	/// <summary>
	/// 実行状態情報
	/// </summary>
	public class ScenarioExecutionStatusInfo : IScenarioExecutionStatusInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ScenarioExecutionStatusInfo()
		{
			// Both identifiers start empty, and nothing here requires at least one of them to be
			// set, so that check belongs to callers.
			uuid = string.Empty;
			macAddress = string.Empty;
			errorCode = 0;
			errorMessage = string.Empty;
			scenarioName = string.Empty;
			// OldStatus and Status are stored separately and never synced, so updating one leaves
			// the other as it was.
			oldStatus = ScenarioOldStatus.Unknown;
			status = ScenarioStatus.NoSnrExecution;
			// Both progress pairs start at 0 of 0, so a caller turning them into a fraction must
			// guard the zero total. For example, ScenarioPhaseCur 2 with ScenarioPhaseAll 5 gives
			// 40%, while a fresh instance would divide by zero.
			scenarioPhaseCur = 0;
			scenarioPhaseAll = 0;
			scenarioCur = 0;
			scenarioAll = 0;
			packageMessage = string.Empty;
			fileResult = 0;
			fileStatus = 0;
			imageName = string.Empty;
			// fileResultMessage is the only field the constructor skips, so FileResultMessage
			// returns null, not an empty string, until it is set.
			fileExecuteResult = string.Empty;
		}

		private string uuid;
		/// <summary>
		/// コンピュータのUUIDを取得、設定する。
		/// </summary>
		/// <value>
		/// ComputerのUUID。
		/// </value>
		public string UUID {
			set { this.uuid = value; }
			get { return this.uuid; }
		}

		/// <summary>
		/// The MAC value is a single string even when several NICs are covered; this class does not
		/// decide how multiple addresses are joined.
		/// </summary>
		private string macAddress;
		/// <summary>
		/// コンピュータのMacAddress情報。（複数設定可、マルチNIC対応）
		/// </summary>
		/// <value>
		/// ComputerのMacAddress情報。
		/// </value>
		public string MacAddress
		{
			set { this.macAddress = value; }
			get { return this.macAddress; }
		}

		private int errorCode;
		/// <summary>
		/// エラーコードを取得、設定する。
		/// </summary>
		/// <value>
		/// エラーコード。
		/// </value>
		public int ErrorCode {
			set { this.errorCode = value; }
			get { return this.errorCode; }
		}
		
		private string errorMessage;
		/// <summary>
		/// エラーメッセージを取得、設定する。
		/// </summary>
		/// <value>
		/// エラーメッセージ。
		/// </value>
		public string ErrorMessage {
			set { this.errorMessage = value; }
			get { return this.errorMessage; }
		}

		private string scenarioName;
		/// <summary>
		/// 実行中シナリオ名を取得、設定する。
		/// </summary>
		/// <value>
		/// 実行中シナリオ名。
		/// </value>
		public string ScenarioName {
			set { this.scenarioName = value; }
			get { return this.scenarioName; }
		}

		private ScenarioOldStatus oldStatus;
		/// <summary>
		/// 旧Status（PXE端末側で解釈されるもの）を取得、設定する。
		/// </summary>
		/// <value>
		/// 旧Status。
		/// </value>
		public ScenarioOldStatus OldStatus {
			set { this.oldStatus = value; }
			get { return this.oldStatus; }
		}

		private ScenarioStatus status;
		/// <summary>
		/// 状態を取得、設定する。
		/// </summary>
		/// <value>
		/// 状態。
		/// </value>
		public ScenarioStatus Status {
			set { this.status = value; }
			get { return this.status; }
		}

		private int scenarioPhaseCur;
		/// <summary>
		/// 現在の実行中のシナリオの処理段階を取得、設定する。
		/// </summary>
		/// <value>
		/// 現在の実行中のシナリオの処理段階。
		/// </value>
		public int ScenarioPhaseCur {
			set { this.scenarioPhaseCur = value; }
			get { return this.scenarioPhaseCur; }
		}

		private int scenarioPhaseAll;
		/// <summary>
		/// 実行中のシナリオの全ての処理段階を取得、設定する。
		/// </summary>
		/// <value>
		/// 実行中のシナリオの全ての処理段階。
		/// </value>
		public int ScenarioPhaseAll {
			set { this.scenarioPhaseAll = value; }
			get { return this.scenarioPhaseAll; }
		}

		private int scenarioCur;
		/// <summary>
		/// 実行中のシナリオの現在の処理ファイルの位置を取得、設定する。
		/// </summary>
		/// <value>
		/// 実行中のシナリオの現在のファイル位置。
		/// </value>
		public int ScenarioCur {
			set { this.scenarioCur = value; }
			get { return this.scenarioCur; }
		}

		private int scenarioAll;
		/// <summary>
		/// 実行中のシナリオの全ての処理ファイルの位置を取得、設定する。
		/// </summary>
		/// <value>
		/// 実行中のシナリオの全てのファイル位置。
		/// </value>
		public int ScenarioAll {
			set { this.scenarioAll = value; }
			get { return this.scenarioAll; }
		}

		private string packageMessage;

		/// <summary>
		/// 配布ファイル転送メッセージを取得、設定する。
		/// </summary>
		/// <value>
		/// 配布ファイル転送メッセージ。
		/// </value>
		public string PackageMessage 
        {
			get { return this.packageMessage; }
			set { this.packageMessage = value; }
		}

		/// <summary>
		/// FileResult and FileStatus are raw ints starting at 0; this class gives their values no
		/// meaning.
		/// </summary>
		private int fileResult;
		/// <summary>
		/// イメージファイルの処理結果表示情報を取得、設定する
		/// </summary>
		/// <value>
		/// イメージファイルの処理結果。
		/// </value>
		public int FileResult {
			get { return this.fileResult; }
			set { this.fileResult = value; }
		}

		private string fileResultMessage;
		/// <summary>
		/// Fileの結果情報メッセージ
		/// </summary>
		/// <value>
		/// File結果メッセージ
		/// </value>
		public string FileResultMessage {
			get { return this.fileResultMessage; }
			set { this.fileResultMessage = value; }
		}

		private int fileStatus;
		/// <summary>
		/// イメージファイルの処理結果状態を取得、設定する。
		/// </summary>
		/// <value>
		/// イメージファイルの処理結果状態。
		/// </value>
		public int FileStatus {
			get { return this.fileStatus; }
			set { this.fileStatus = value; }
		}

		private string imageName;
		/// <summary>
		/// 実行中の各処理のイメージ名情報を取得、設定する。
		/// </summary>
		/// <value>
		/// 実行中の各処理のイメージ名情報。
		/// </value>
		public string ImageName {
			get { return this.imageName; }
			set { this.imageName = value; }
		}

		private string fileExecuteResult;
		/// <summary>
		/// 個別処理結果ファイル名を取得、設定する。
		/// </summary>
		/// <value>
		/// 個別処理結果ファイル名。
		/// </value>
		public string FileExecuteResult {
			get { return this.fileExecuteResult; }
			set { this.fileExecuteResult = value; }
		}
	}
}
