/*
 * Has the same shape as the type-120 command but sends a LinuxRepInfo, pre-built and non-null,
 * with ID 63 and the literal type 121.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// 回復準備通知を変更するコマンド
    /// ※ 回復準備（OSの標準機能）の為
	/// </summary>
	public class SetPrepInfoLinuxCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetPrepInfoLinuxCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			SendRequestType = 121;
		}

		private LinuxRepInfo sendlinuxrepinfo = new LinuxRepInfo();
		/// <summary>
		/// 変更先情報
		/// </summary>
		public LinuxRepInfo SendPrepInfoLinux
		{
			get { return this.sendlinuxrepinfo; }
			set { this.sendlinuxrepinfo = value; }
		}
	}
}
