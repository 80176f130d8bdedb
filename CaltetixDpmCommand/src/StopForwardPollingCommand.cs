/*
 * Uses the same ForwardPollingCommand base as the start command, fixing ID 63, the new API and the
 * literal type 112, with no members of its own.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// 管理サーバからのポーリングを停止させるコマンド
	/// </summary>
	public class StopForwardPollingCommand : ForwardPollingCommand
	{

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StopForwardPollingCommand()
		{
            SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = 112;
		}

	}
}
