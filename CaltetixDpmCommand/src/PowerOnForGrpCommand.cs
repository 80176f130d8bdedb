/*
 * Builds a new-API group request: ID 63 with the inherited APIREQ_PowerOnForGrp type, carrying a
 * group ID and a ReflectSign batch-apply choice.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// グループ配下の電源をONにするコマンド
	/// </summary>
	public class PowerOnForGrpCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PowerOnForGrpCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_PowerOnForGrp;
		}

		/// <summary>
		/// Starts empty rather than null, unlike the group ID in the power-off counterpart.
		/// </summary>
		private string sendGroupId = string.Empty;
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
