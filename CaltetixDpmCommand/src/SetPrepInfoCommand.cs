/*
 * Wraps a PrepCompInfo, created up front and so non-null, in a new-API request with ID 63 and the
 * literal type 120.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// 回復準備通知を変更するコマンド
    /// ※ 回復準備（OSの標準機能）の為
	/// </summary>
	public class SetPrepInfoCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetPrepInfoCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			SendRequestType = 120;
		}

		private PrepCompInfo sendPrepCompInfo = new PrepCompInfo();
		/// <summary>
		/// 変更先回復準備通知情報
		/// </summary>
		public PrepCompInfo SendPrepCompInfo
		{
			get { return this.sendPrepCompInfo; }
			set { this.sendPrepCompInfo = value; }
		}
	}
}
