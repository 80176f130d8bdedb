/*
 * Holds one scenario name, empty by default, for a new-API request with ID 63 and the inherited
 * APIREQ_CheckSnrStatus type.
 */
namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// シナリオ実行状態チェックコマンド
	/// </summary>
	public class CheckScenarioStatusCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CheckScenarioStatusCommand()
		{
			SendRequestID = 63;
			IsOldApi = false;
			this.SendRequestType = APIREQ_CheckSnrStatus;
		}

		/// <summary>
		/// コマンドプロパティ:送信データにシナリオ名を設定します
		/// </summary>
		private string sendScenarioName = "";

		/// <summary>
		/// シナリオ名プロパティ
		/// </summary>
		public string SendScenarioName
		{
			// Stored as given, with no trimming or check for empty names.
			get { return this.sendScenarioName; }
			set { this.sendScenarioName = value; }
		}
	}
}
