/*
 * Starts a scenario across a group on the new API: ID 63 with the inherited APIREQ_SnrExecForGrp
 * type, a group ID and a ReflectSign batch-apply choice.
 */
using Caltetix.Dpm.Model;


namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// グループ配下でのシナリオの選択実行を開始させるコマンド
	/// </summary>
	public class SnrExecForGrpCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SnrExecForGrpCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_SnrExecForGrp;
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
