/*
 * Handles one request to move a computer into a group. Recv reads one computer's identifier, a
 * destination group path and a flag from the tunnel. Exec passes them to the session's resource
 * API, and Send writes back a single result code. The fields carry the request from one call to
 * the next, so Recv must run before Exec, and Exec before Send.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI {
    /// <summary>
    /// コンピュータ移動のAPI
    /// </summary>
    public class LACMoveComputer : LibAPICmd {
        /// <summary>
        /// Result code written by Send; it keeps the int default of 0 until Exec reaches its last
        /// step.
        /// </summary>
        int _webResult;

        string _destGroupPath;
        /// <summary>
        /// Recv rebuilds this list on every request, and it always holds exactly one computer.
        /// </summary>
        IList<ComputerIdentifier> _cmplist;
        bool _flag;

        /// <summary>
        /// Server->Clientデータ受信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // コンピューター一覧
            _cmplist = new List<Caltetix.Dpm.Model.ComputerIdentifier>();
            // The lock keeps the four reads together on the shared tunnel, and their order (UUID,
            // MAC, group path, flag) is the wire format the client writes.
            lock (ConnTunnel) {
                string uuid = ConnTunnel.ReadUTF8();
                string macaddr = ConnTunnel.ReadUTF8();

                ComputerIdentifier cmpInfo = new ComputerIdentifier(uuid, macaddr);
                _cmplist.Add(cmpInfo);

                // 移動先グループパス
                _destGroupPath = ConnTunnel.ReadUTF8();
                _flag = ConnTunnel.ReadBoolean();
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        public override void Exec() {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // APIマネージャからAPIサービスを取得する。
            String operation = "-1";
            // The operation string is passed through unchanged; if MoveComputer throws, the
            // success code below is never set and the exception leaves Exec.
            DpmAPIManager.GetAPI(SessionID).Resource.MoveComputer(operation, _destGroupPath, _cmplist, _flag);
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
                // The whole reply is this one int.
                ConnTunnel.WriteInt(_webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
