/*
 * Wraps an AutoUpdateOption in a new-API request, ID 63 with the inherited APIREQ_SetAUOption
 * type.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// 自動更新設定を変更するコマンド
	/// </summary>
	public class SetAUOptionCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetAUOptionCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_SetAUOption;
		}

		/// <summary>
		/// Created up front, so callers may edit its members without first assigning a new object.
		/// </summary>
		private AutoUpdateOption sendAuoption = new AutoUpdateOption();
		/// <summary>
		/// 自動更新設定
		/// </summary>
		public AutoUpdateOption SendAutoUpdateOption
		{
			get { return this.sendAuoption; }
			set { this.sendAuoption = value; }
		}
	}
}
