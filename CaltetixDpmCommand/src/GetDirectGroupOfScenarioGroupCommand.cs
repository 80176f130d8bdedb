/*
 * Requests the scenario groups under one group through the new API, ID 63 with
 * APIREQ_GetDirectSnrGroup. The group ID is the only send-side member, and RecScenarioGoupList is
 * the result slot.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// シナリオグループ情報:グループ配下のシナリオグループのリストを取得する
	/// </summary>
	public class GetDirectGroupOfScenarioGroupCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetDirectGroupOfScenarioGroupCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_GetDirectSnrGroup;
		}

		/// <summary>
		/// コマンドプロパティ:送信データにグループIDが設定されています
		/// </summary>
		private string sendGroupId = string.Empty;

		/// <summary>
		/// コマンドプロパティ:送信データにグループIDが設定されています
		/// </summary>
		public string SendGroupId 
		{
			get { return this.sendGroupId;  }
			set { this.sendGroupId = value; }
		}



		/// <summary>
		/// コマンドプロパティ:受信データにシナリオグループリストのオブジェクトが設定されます
		/// </summary>
		private ScenarioGroupListInfo recScenarioGoupList;

		/// <summary>
		/// シナリオグループリスト情報
		/// </summary>
		public ScenarioGroupListInfo RecScenarioGoupList
		{
			// No initializer, so this reads null until something assigns a ScenarioGroupListInfo.
			get { return this.recScenarioGoupList;  }
			set { this.recScenarioGoupList = value; }
		}
	}
}
