/*
 * Adds a scenario group through the new API, ID 63 with APIREQ_AddScenarioGroup, carrying the new
 * group's name and its parent's ID.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// シナリオグループ情報:シナリオグループを追加する
	/// </summary>
	public class AddScenarioGroupCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AddScenarioGroupCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_AddScenarioGroup;
		}


		/// <summary>
		/// コマンドプロパティ:送信データにグループ名が設定されています
		/// </summary>
		private string sendGroupName = string.Empty;

		/// <summary>
		/// コマンドプロパティ:送信データにグループ名が設定されています
		/// </summary>
		public string SendGroupName 
		{
			// Both strings start empty, so an unset name or parent ID reads as empty, not null.
			get { return this.sendGroupName;  }
			set { this.sendGroupName = value; }
		}



		/// <summary>
		/// コマンドプロパティ:送信データに親グループのﾃﾞｨﾚｸﾄﾘが設定されます
		/// </summary>
		private string sendParentGroupId = string.Empty;

		/// <summary>
		/// コマンドプロパティ:送信データに親グループのﾃﾞｨﾚｸﾄﾘが設定されます
		/// </summary>
		public string SendParentGroupId 
		{
			// Passed on as given: this class does not check that the parent exists or that the
			// name is unique.
			get { return this.sendParentGroupId;  }
			set { this.sendParentGroupId = value; }
		}

	}
}
