/*
 * Renames a scenario group through the new API, ID 63 with APIREQ_UpdateScenarioGroup, sending the
 * ID of the group to change and its new name.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// シナリオグループ情報:シナリオグループを更新する
	/// </summary>
	public class UpdateScenarioGroupCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UpdateScenarioGroupCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_UpdateScenarioGroup;
		}


		/// <summary>
		/// コマンドプロパティ:送信データに変更対象のグループIDが設定されます
		/// </summary>
		private string sendOldId = string.Empty;

		/// <summary>
		/// コマンドプロパティ:送信データに変更対象のグループIDが設定されます
		/// </summary>
		public string SendOldId 
		{
			// Both strings start empty, not null.
			get { return this.sendOldId;  }
			set { this.sendOldId = value; }
		}


		/// <summary>
		/// コマンドプロパティ:送信データにｸﾞﾙｰﾌﾟ名が設定されます
		/// </summary>
		private string sendNewName = string.Empty;

		/// <summary>
		/// コマンドプロパティ:送信データにｸﾞﾙｰﾌﾟ名が設定されます
		/// </summary>
		public string SendNewName 
		{
			// Taken as given, with no trimming or emptiness check here.
			get { return this.sendNewName;  }
			set { this.sendNewName = value; }
		}

	}
}
