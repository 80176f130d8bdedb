/*
 * Gathers one scenario's settings: its name, group, update time and tag value, plus sub-objects
 * for hardware, OS, hotfix, application, backup and execution settings. The constructor asks
 * ResourceFactory for each sub-object by interface type, so every sub-object slot is filled up
 * front and the strings are initialised, ready for callers to fill in.
 */
namespace Caltetix.Dpm.Model
{
	/// <summary>
	/// シナリオ情報
	/// </summary>
	public class ScenarioInfo : IScenarioInfo
    {
		#region メンバ

		private string scenarioName;
		private string scenarioGroupName;
		private string scenarioGroupId;
		private IHWInfo hwInfo;
		private IOSInfo osInfo;
		private IHotfixInfo hotfixInfo;
        private IAPInfo apInfo;
		private IBackupInfo backupInfo;
		private IExecutionInfo executionInfo;
		/// <summary>
		/// The update time is kept as a string; this class does not parse it or check its format.
		/// </summary>
		private string updateTime;
		/// <summary>
		/// Tag info is a plain int starting at 0; this class gives its values no meaning.
		/// </summary>
		private int scenarioTagInfo;

		#endregion

		#region パブリックメソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <returns>シナリオ情報のインスタンス。</returns>
		public ScenarioInfo()
		{
			// Each factory result is cast to the requested interface; if the factory returns an
			// object that does not implement it, the cast throws InvalidCastException and
			// construction fails.
			hwInfo = (IHWInfo)ResourceFactory.CreateObject(typeof(IHWInfo));
			osInfo = (IOSInfo)ResourceFactory.CreateObject(typeof(IOSInfo));
			hotfixInfo = (IHotfixInfo)ResourceFactory.CreateObject(typeof(IHotfixInfo));
            apInfo = (IAPInfo)ResourceFactory.CreateObject(typeof(IAPInfo));
            backupInfo = (IBackupInfo)ResourceFactory.CreateObject(typeof(IBackupInfo));
            executionInfo = (IExecutionInfo)ResourceFactory.CreateObject(typeof(IExecutionInfo));

			scenarioName = string.Empty;
			scenarioGroupName = string.Empty;
			// The group id is a string, so checks against "-1" must compare strings, not numbers.
			scenarioGroupId = "-1";
			updateTime = string.Empty;
			scenarioTagInfo = 0;
		}
		#endregion

		#region パブリックプロパティ

		/// <summary>
		/// シナリオ名を取得、または設定する。
		/// </summary>
		/// <value>
		/// シナリオ名。
		/// </value>
		public string ScenarioName {
			get { return this.scenarioName; }
			set { this.scenarioName = value; }
		}

		/// <summary>
		/// シナリオグループ名を取得、または設定する。
		/// </summary>
		/// <value>
		/// シナリオグループ名。
		/// </value>
		public string ScenarioGroupName {
			get { return this.scenarioGroupName; }
			set { this.scenarioGroupName = value; }
		}

		/// <summary>
		/// シナリオグループIDを取得、または設定する。
		/// </summary>
		/// <value>
		/// シナリオグループＩＤ。（"-1"の場合、ルートグループと認識する。）
		/// </value>
		public string ScenarioGroupId {
			get { return this.scenarioGroupId; }
			set { this.scenarioGroupId = value; }
		}

		/// <summary>
		/// シナリオの所属グループパスを取得する。
		/// </summary>
		/// <value>
		/// シナリオのフルパス名
		/// </value>
		public string GroupPath { get; set; }

        /// <summary>
        /// HW構成情報を取得、または設定する。
        /// </summary>
        /// <value>
        /// HW構成情報。
        /// </value>
        public IHWInfo HwInfo {
			get { return this.hwInfo; }
			// The sub-object setters accept any instance, or null, and replace the factory-made
			// one outright.
			set { this.hwInfo = value; }
		}

		/// <summary>
		/// OS構成情報を取得、または設定する。
		/// </summary>
		/// <value>
		/// OS構成情報。
		/// </value>
        public IOSInfo OsInfo {
			get { return this.osInfo; }
			set { this.osInfo = value; }
		}

		/// <summary>
		/// HOTFIX構成情報を取得、または設定する。
		/// </summary>
		/// <value>
		/// HOTFIX構成情報。
		/// </value>
		public IHotfixInfo HotfixInfo {
			get { return this.hotfixInfo; }
			set { this.hotfixInfo = value; }
		}

        /// <summary>
        /// アプリケーション情報を取得、または設定する。
        /// </summary>
        /// <value>
        /// アプリケーション情報。
        /// </value>
        public IAPInfo ApInfo
        {
            get { return this.apInfo; }
            set { this.apInfo = value; }
        }

		/// <summary>
		/// バックアップ情報を取得、または設定する。
		/// </summary>
		/// <value>
		/// バックアップ情報。
		/// </value>
		public IBackupInfo BackupInfo {
			get { return this.backupInfo; }
			set { this.backupInfo = value; }
		}

		/// <summary>
		/// 実行制御情報を取得、または設定する。
		/// </summary>
		/// <value>
		/// 実行制御情報。
		/// </value>
		public IExecutionInfo ExecutionInfo {
			get { return this.executionInfo; }
			set { this.executionInfo = value; }
		}

		/// <summary>
		/// 最終更新日付を取得、または設定する。
		/// </summary>
		/// <value>
		/// 最終更新日付。
		/// </value>
		public string UpdateTime {
			get { return this.updateTime; }
			set { this.updateTime = value; }
		}

		/// <summary>
		/// シナリオ付帯情報
		/// </summary>
		/// <value>
		/// シナリオ付帯情報
		/// </value>
		public int ScenarioTagInfo {
			get { return this.scenarioTagInfo; }
			set { this.scenarioTagInfo = value; }
		}

		#endregion
	}
}
