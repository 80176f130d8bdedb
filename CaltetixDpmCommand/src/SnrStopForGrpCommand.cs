/*
 * Stops a scenario across a group on the new API: ID 63 with the inherited APIREQ_SnrStopForGrp
 * type, a group ID and a ReflectSign batch-apply choice.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// グループ配下でのシナリオの実行を停止させるコマンド
	/// </summary>
	public class SnrStopForGrpCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SnrStopForGrpCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_SnrStopForGrp;
		}

		/// <summary>
		/// No initializer, so this stays null until a caller sets it.
		/// </summary>
		private string sendGroupId;

		/// <summary>
		/// コンピュータ/グループID
		/// </summary>
		public string SendGroupId
		{
			get { return this.sendGroupId; }
			set { this.sendGroupId = value; }
		}
		private ReflectSign sendReflectSign;

		/// <summary>
		/// 一括反映の指定
		/// </summary>
		public ReflectSign SendReflectSign
		{
			get { return this.sendReflectSign; }
			set { this.sendReflectSign = value; }
		}
	}
}
