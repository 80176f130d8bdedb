/*
 * Ends a client session. The request carries no parameters and gets no reply; Exec only releases
 * the session's update privilege.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI {
    /// <summary>
    /// LibAPI終了のAPI
    /// </summary>
    public class LACSetEnd : LibAPICmd {
        /// <summary>
        /// Server->Clientデータ受信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel) {
            
            // パラメータはない
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        public override void Exec() {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Any exception from the release is caught and only its message is logged as a
            // warning, so ending the session never fails here.
            try {
                // APIから編集権と削除権を解放
                DpmAPIManager.GetAPI(SessionID).ReleaseUpdatePrivilege();
            } catch (Exception ex) {
                DpmLog.LibAPI.Warn(ex.Message);
            }
            
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Client->Serverデータ送信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Send(LibAPIConnTunnel ConnTunnel) {
            
            // パラメータはない
        }
    }
}
