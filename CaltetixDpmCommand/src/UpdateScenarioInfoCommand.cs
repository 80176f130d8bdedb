/*
 * Carries an IScenarioInfo in a new-API request with ID 63 and the literal type 33.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
	///  シナリオ情報を変更するコマンド
	/// </summary>
	public class UpdateScenarioInfoCommand : WinlinuxCommand
    {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UpdateScenarioInfoCommand()
        {
			SendRequestID = 63;
			IsOldApi = false;
			SendRequestType = 33;
        }
		/// <summary>
		/// Built by ResourceFactory and cast, which throws at construction if a non-null result
		/// does not implement IScenarioInfo.
		/// </summary>
		private Caltetix.Dpm.Model.IScenarioInfo sendUpdateScenarioInfo = (IScenarioInfo)ResourceFactory.CreateObject(typeof(IScenarioInfo));

		/// <summary>
		///  シナリオ情報
		/// </summary>
		public Caltetix.Dpm.Model.IScenarioInfo SendUpdateScenarioInfo
		{
			get { return this.sendUpdateScenarioInfo; }
			set { this.sendUpdateScenarioInfo = value; }
		}
    }
}
