/*
 * Derives from ForwardPollingCommand and only fixes ID 63, the new API and the literal type 110,
 * so any data it carries comes from that base.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// 管理サーバからのポーリングを開始させるコマンド
	/// </summary>
	public class StartForwardPollingCommand : ForwardPollingCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StartForwardPollingCommand()
		{
            SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = 110;
		}
	}
}
