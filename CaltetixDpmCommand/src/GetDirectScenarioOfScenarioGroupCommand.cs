/*
 * Requests the scenarios of one scenario group on the new API, ID 63 with APIREQ_GetDirectSnrName.
 * The caller sets the group ID and three ints: two position keys and a count. RecScenarioListInfo
 * is the receive slot for the listing.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// シナリオグループ情報:グループ配下のシナリオリストを取得する
	/// </summary>
	public class GetDirectScenarioOfScenarioGroupCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetDirectScenarioOfScenarioGroupCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_GetDirectSnrName;
		}

		/// <summary>
		/// コマンドプロパティ:送信データにグループのIDが設定されます
		/// </summary>
		private string sendGroupId = string.Empty;

		/// <summary>
		/// コマンドプロパティ:送信データにグループのIDが設定されます
		/// </summary>
		public string SendGroupId 
		{
			get { return this.sendGroupId;  }
			set { this.sendGroupId = value; }
		}


		/// <summary>
		/// コマンドプロパティ:送信データに指定グループの一覧取得の絞込み位置のKEYが設定されます
		/// </summary>
		private int sendNum;

		/// <summary>
		/// コマンドプロパティ:送信データに指定グループの一覧取得の絞込み位置のKEYが設定されます
		/// </summary>
		public int SendNum 
		{
			// SendNum, SendKey and SendCount all default to zero and are passed through without
			// range checks.
			get { return this.sendNum;  }
			set { this.sendNum = value; }
		}


		/// <summary>
		/// コマンドプロパティ:送信データにグループに所属するシナリオの一覧取得の絞込み位置のKEYが設定されます
		/// </summary>
		private int sendKey;

		/// <summary>
		/// コマンドプロパティ:送信データにグループに所属するシナリオの一覧取得の絞込み位置のKEYが設定されます
		/// </summary>
		public int SendKey 
		{
			get { return this.sendKey;  }
            
			set { this.sendKey = value; }
		}


		/// <summary>
		/// コマンドプロパティ:送信データに指定グループの一覧取得シナリオ件数が設定されます
		/// </summary>
		private int sendCount;

		/// <summary>
		/// コマンドプロパティ:送信データに指定グループの一覧取得シナリオ件数が設定されます
		/// </summary>
		public int SendCount 
		{
			get { return this.sendCount;  }
			set { this.sendCount = value; }
		}


		/// <summary>
		/// コマンドプロパティ:受信データにシナリオ情報のオブジェクトが設定されます
		/// </summary>
		private ScenarioListInfo recScenarioListInfo = new ScenarioListInfo();

		/// <summary>
		/// シナリオ情報リスト
		/// </summary>
		public ScenarioListInfo RecScenarioListInfo
		{
			// Pre-built, so unlike the scenario-group list command this result slot is non-null
			// before anything assigns it.
			get { return this.recScenarioListInfo;  }
			set { this.recScenarioListInfo = value; }
		}
	}
}
