/*
 * Deletes a scenario group by ID through the new API, ID 63 with APIREQ_DeleteScenarioGroup. The
 * ID starts empty, not null, and is not checked here.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// シナリオグループ情報:シナリオグループの削除を行う
	/// </summary>
	public class DeleteScenarioGroupCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DeleteScenarioGroupCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_DeleteScenarioGroup;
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

	}
}
