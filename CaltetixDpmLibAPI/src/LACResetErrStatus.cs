/*
 * Handles a request to clear error status on one computer. Recv reads the UUID, the MAC and the
 * status kind, and the kind arrives as text. It converts that text to the ClearsStastusKind enum
 * after the reads, so Exec can pass all three values to the session's Execute API. Send writes
 * back one result code.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI {
    /// <summary>
    /// コンピュータのエラーステータスクリアのAPI
    /// </summary>
    public class LACResetErrStatus : LibAPICmd {
        int _webResult;

        string _uuid;
        string _macAddr;
        Caltetix.Dpm.Model.ClearsStastusKind _clearsStastusKind;

        /// <summary>
        /// Server->Clientデータ受信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            string str = "";
            lock (ConnTunnel) {
                _uuid = ConnTunnel.ReadUTF8();
                _macAddr = ConnTunnel.ReadUTF8();
                // The third value is a string, not an int, so it is parsed below.
                str = ConnTunnel.ReadUTF8();

            }

            // Parsing happens outside the lock, after all three reads. For example, "2" becomes 2
            // and is cast to the enum without any check that the value is defined. Non-numeric
            // text throws FormatException, and a null string gives 0.
            _clearsStastusKind = (ClearsStastusKind)Convert.ToInt32(str);
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), _uuid);
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), _macAddr);
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        public override void Exec() {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // APIマネージャからAPIサービスを取得する。
            DpmAPIManager.GetAPI(SessionID).Execute.ClearStatusInfoForComputer(_uuid, _macAddr, _clearsStastusKind);
            // Set only after ClearStatusInfoForComputer returns; an exception skips it.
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
