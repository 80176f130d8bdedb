/*
 * Handles a request to rename a group. Recv reads the current group path and the new name, Exec
 * passes both to the session's resource API, and Send writes back one result code.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI {
    /// <summary>
    /// グループ名前変更のAPI
    /// </summary>
    public class LACRenameGroup : LibAPICmd {
        int _webResult;

        string _oldGroupPath;
        string _newGroupName;

        /// <summary>
        /// Server->Clientデータ受信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The wire order is the full path of the existing group first, then just the new name
            // rather than a path.
            lock (ConnTunnel) {
                // コンピューターグループパス
                _oldGroupPath = ConnTunnel.ReadUTF8();

                // 新グループ名
                _newGroupName = ConnTunnel.ReadUTF8();
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        public override void Exec() {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // APIマネージャからAPIサービスを取得する。
            DpmAPIManager.GetAPI(SessionID).Resource.RenameGroup(_oldGroupPath, _newGroupName);
            // Set only after RenameGroup returns; an exception skips it.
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
