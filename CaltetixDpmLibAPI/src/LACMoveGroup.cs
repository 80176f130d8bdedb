/*
 * Handles a request to move one group under another. Recv reads the source group path and then the
 * destination group path, Exec hands both to the session's resource API, and Send writes back one
 * result code.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI {
    /// <summary>
    /// グループ移動のAPI
    /// </summary>
    public class LACMoveGroup : LibAPICmd {
        int _webResult;

        string _sourGroupPath;
        string _destGroupPath;

        /// <summary>
        /// Server->Clientデータ受信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Both paths are read under one lock so they arrive as a pair; the source path comes
            // first on the wire.
            lock (ConnTunnel) {
                // コンピューターグループパス
                _sourGroupPath = ConnTunnel.ReadUTF8();

                // 移動先グループパス
                _destGroupPath = ConnTunnel.ReadUTF8();
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        public override void Exec() {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // APIマネージャからAPIサービスを取得する。
            DpmAPIManager.GetAPI(SessionID).Resource.MoveGroup(_sourGroupPath, _destGroupPath);
            // Reached only if MoveGroup returns normally; an exception skips this assignment.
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
                // The reply is a single int.
                ConnTunnel.WriteInt(_webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }        
    }
}
