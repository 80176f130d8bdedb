/*
 * Moves scenarios between scenario groups through the new API, ID 63 with APIREQ_MoveScenario. It
 * carries a list of scenario names plus the source and destination group IDs, all null until set.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// シナリオグループ情報:シナリオ移動を行う
	/// </summary>
	public class MoveScenarioCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MoveScenarioCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_MoveScenario;
		}


		/// <summary>
		/// コマンドプロパティ:送信データに移動対象のシナリオ名のofIListが設定されます
		/// </summary>
		private IList<string> sendScenarioNameList;

		/// <summary>
		/// シナリオ名リスト
		/// </summary>
		public IList<string> SendScenarioNameList
		{
			// The setter stores the caller's list reference without copying, so later changes the
			// caller makes to that list show through this property.
			get { return this.sendScenarioNameList;  }
			set { this.sendScenarioNameList = value; }
		}


		/// <summary>
		/// コマンドプロパティ:送信データに移動先のグループIDが設定されます
		/// </summary>
		private string sendDestGroupId;

		/// <summary>
		/// コマンドプロパティ:送信データに移動先のグループIDが設定されます
		/// </summary>
		public string SendDestGroupId 
		{
			get { return this.sendDestGroupId;  }
			set { this.sendDestGroupId = value; }
		}

        /// <summary>
        /// コマンドプロパティ:送信データに移動元のグループIDが設定されます
        /// </summary>
        private string sendSourGroupId;

        /// <summary>
        /// コマンドプロパティ:送信データに移動元のグループIDが設定されます
        /// </summary>
        public string SendSourGroupId
        {
            // Source and destination are separate strings, and nothing here stops them from being
            // equal.
            get { return this.sendSourGroupId; }
            set { this.sendSourGroupId = value; }
        }


	}
}
