/*
 * Handles a request to prepare a file for distribution. Recv reads a MAC address, a function type,
 * a UUID, an administrator password and the file's bytes. Exec passes them to the session's
 * Execute API in a different order from the wire, and Send writes back one result code.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI {
    /// <summary>
    /// ファイル配布準備のAPI
    /// </summary>
    class LACPrepFileCopy : LibAPICmd {
        int _webResult;
        /// <summary>
        /// The full file content is held in memory between Recv and Exec.
        /// </summary>
        byte[] filedata;
        String adminpwd;
        String uuid;
        String mac;
        int type;

        /// <summary>
        /// Server->Clientデータ受信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The wire order is MAC, type, UUID, password, data. PrepFileCopy takes (mac, uuid,
            // adminpwd, filedata, type), so changing either order means updating both places.
            lock (ConnTunnel) {
                // MACアドレス
                mac = ConnTunnel.ReadUTF8();

                // 機能種別
                type =  ConnTunnel.ReadInt();
                
                // UUID
                uuid = ConnTunnel.ReadUTF8();

                // AdministerPassword
                adminpwd = ConnTunnel.ReadUTF8();

                // 配布ファイルのデータ
                filedata = ConnTunnel.ReadByteArray();
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        public override void Exec() {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // APIマネージャからAPIサービスを取得する。
            DpmAPIManager.GetAPI(SessionID).Execute.PrepFileCopy(mac, uuid, adminpwd, filedata, type);
            // Set only after PrepFileCopy returns; an exception skips it.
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
