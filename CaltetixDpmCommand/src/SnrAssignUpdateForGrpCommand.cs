/*
 * Builds a new-API request, ID 63 with APIREQ_SnrAssignUpdateForGrp, naming a group, a ReflectSign
 * batch-apply choice, a scenario name and its schedule. Every member is caller-set: the strings
 * start null, the int at zero and the enum at its default.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// グループ配下のコンピュータにシナリオ配布を発行するコマンド
	/// </summary>
	public class SnrAssignUpdateForGrpCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SnrAssignUpdateForGrpCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_SnrAssignUpdateForGrp;
		}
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
		private string sendScenarioName;
		/// <summary>
		/// シナリオ名
		/// </summary>
		public string SendScenarioName
		{
			get { return this.sendScenarioName; }
			set { this.sendScenarioName = value; }
		}
		/// <summary>
		/// The schedule is an int while the time below is a separate string, and this class neither
		/// checks nor links the two.
		/// </summary>
		private int sendScenarioSchedule;
		/// <summary>
		/// シナリオ日時
		/// </summary>
		public int SendScenarioSchedule
		{
			get { return this.sendScenarioSchedule; }
			set { this.sendScenarioSchedule = value; }
		}
		private string sendScheduleTime;
		/// <summary>
		/// シナリオ配布指定時刻
		/// </summary>
		public string SendScheduleTime
		{
			get { return this.sendScheduleTime; }
			set { this.sendScheduleTime = value; }
		}
	}
}
