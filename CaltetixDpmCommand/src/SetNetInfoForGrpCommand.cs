/*
 * Applies network settings to a group on the new API, ID 63 with APIREQ_SetNetInfoForGrp. It
 * carries the group ID, a NetworkInfo and a ReflectSign for batch apply.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// グループにネットワーク設定情報変更を発行するコマンド
	/// </summary>
	public class SetNetInfoForGrpCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetNetInfoForGrpCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_SetNetInfoForGrp;
		}
		/// <summary>
		/// Empty by default, whereas the NetworkInfo starts null.
		/// </summary>
		private string sendGroupId = "";

		/// <summary>
		/// グループID
		/// </summary>
		public string SendGroupId
		{
			get { return this.sendGroupId; }
			set { this.sendGroupId = value; }
		}
		private NetworkInfo sendNetworkInfo;

		/// <summary>
		/// ネットワーク設定情報
		/// </summary>
		public Caltetix.Dpm.Model.NetworkInfo SendNetworkInfo
		{
			get { return this.sendNetworkInfo; }
			set { this.sendNetworkInfo = value; }
		}
		/// <summary>
		/// When unset, it holds the enum's default value rather than a choice made by the caller.
		/// </summary>
		private ReflectSign sendSetForObjectOfGrp;

		/// <summary>
		/// 資産詳細設定を一括反映を行うかどうか
		/// </summary>
		public Caltetix.Dpm.Model.ReflectSign SendSetForObjectOfGrp
		{
			get { return this.sendSetForObjectOfGrp; }
			set { this.sendSetForObjectOfGrp = value; }
		}
	}
}
