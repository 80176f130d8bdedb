/*
 * Wraps an AutoUpdateTimeSetting in a new-API request, ID 63 with the inherited APIREQ_SetAUTime
 * type.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// 自動更新時間設定を変更するコマンド
	/// </summary>
	public class SetAUTimeCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetAUTimeCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_SetAUTime;
		}

		/// <summary>
		/// Pre-built, so the property is non-null and callers can fill its members in place.
		/// </summary>
		private AutoUpdateTimeSetting sendAuTimeSetting = new AutoUpdateTimeSetting();
		/// <summary>
		/// 自動更新時間設定
		/// </summary>
		public AutoUpdateTimeSetting SendAuTimeSetting
		{
			get { return this.sendAuTimeSetting; }
			set { this.sendAuTimeSetting = value; }
		}
	}
}
