/*
 * Sends a single int maximum count in a new-API request, ID 63 with APIREQ_SetAULogNum; the count
 * defaults to zero and is not range-checked here.
 */
namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// 自動更新結果ログの最大件数を変更するコマンド
	/// </summary>
	public class SetAUResultMaxNumCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetAUResultMaxNumCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_SetAULogNum;
		}

		private int sendMaxnumber;
		/// <summary>
		/// 最大件数
		/// </summary>
		public int SendMaxNumber
		{
			get { return this.sendMaxnumber; }
			set { this.sendMaxnumber = value; }
		}
	}
}
