/*
 * Builds a new-API request for everything under one group. It uses ID 63 plus the inherited
 * APIREQ_PowerOffForGrp type, and carries a caller-set group ID and a ReflectSign batch-apply
 * choice.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// グループ配下の電源をOFFにするコマンド
	/// </summary>
	public class PowerOffForGrpCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PowerOffForGrpCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_PowerOffForGrp;
		}

		/// <summary>
		/// No initializer, so the group ID stays null until a caller sets it.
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
