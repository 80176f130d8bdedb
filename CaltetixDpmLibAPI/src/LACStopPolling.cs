/*
 * Stops forward polling for the session. No parameters are read, Exec calls the polling API, and
 * Send writes back one result code.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI {
    /// <summary>
    /// DESK POLLINGの停止
    /// </summary>
    public class LACStopPolling : LibAPICmd {
        /// <summary>
        /// Keeps the int default of 0 until Exec completes.
        /// </summary>
        int _webResult;

        /// <summary>
        /// Server->Clientデータ受信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel) {
            // パラメータはない。 
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        public override void Exec() {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // APIマネージャからAPIサービスを取得する。
            DpmAPIManager.GetAPI(SessionID).Polling.StopForwardPolling();
            // Set only after StopForwardPolling returns; an exception skips it.
            _webResult = (int)LibAPIRetCode.LAE_Success;

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Client->Serverデータ送信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Send(LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (ConnTunnel) {
                // The reply is a single int, even though Recv reads nothing.
                ConnTunnel.WriteInt(_webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
