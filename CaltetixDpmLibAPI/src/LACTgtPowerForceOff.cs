/*
 * Handles a request to force one computer's power off. Recv reads a UUID and a MAC, logs them and
 * wraps them in a one-element identifier list. Exec passes that list to the session's power API,
 * and Send writes back one result code.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI {
    /// <summary>
    /// パソコンの電源を強制OFFにするAPI
    /// </summary>
    public class LACTgtPowerForceOff : LibAPICmd {
        int _webResult;

        /// <summary>
        /// Recv rebuilds this list on each request, and it always holds exactly one identifier.
        /// </summary>
        IList<ComputerIdentifier> _computerIdentifierList;

        /// <summary>
        /// Server->Clientデータ受信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // コンピューター一覧
            _computerIdentifierList = new List<ComputerIdentifier>();
            string uuid = "";
            string mac = "";
            // Only the two reads are inside the lock; UUID comes first, then MAC.
            lock (ConnTunnel) {
                uuid = ConnTunnel.ReadUTF8();
                mac = ConnTunnel.ReadUTF8();
            }
            // The logging and list building happen after the lock is released because they do not
            // use the tunnel.
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), uuid);
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), mac);

            ComputerIdentifier cmpInfo = new ComputerIdentifier(uuid, mac);
            _computerIdentifierList.Add(cmpInfo);

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        public override void Exec() {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // APIマネージャからAPIサービスを取得する。
            DpmAPIManager.GetAPI(SessionID).Power.IcmbPowerOff(_computerIdentifierList);
            // Set only after IcmbPowerOff returns; an exception skips it.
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
