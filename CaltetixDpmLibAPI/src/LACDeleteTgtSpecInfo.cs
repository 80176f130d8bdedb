/*
 * Deletes the model record held for one managed computer. Recv builds a computer identifier from
 * the UUID and MAC read off the tunnel, Exec hands it to the session's resource API, and Send
 * returns a single integer. Unlike computer deletion there is no flag, so the identifier alone
 * selects the record.
 */
using System.Web;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
	/// <summary>
	/// LACDeleteTgtSpecInfoクラスは、管理テーブル機種情報削除LibAPIコマンドデータです。
	/// </summary>
    public class LACDeleteTgtSpecInfo : LibAPICmd
    {
        private ComputerIdentifier _computerInd;
        private int _webResult;

        /// <summary>
        /// 管理テーブル機種情報削除LibAPIコマンド受信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Recv param
            string uuidStr = "";
            string macStr = "";
            // The UUID is read before the MAC, matching the client's write order. The lock stops
            // other users of the same tunnel from reading in between.
            lock (ConnTunnel)
            {
                uuidStr = ConnTunnel.ReadUTF8();
                macStr = ConnTunnel.ReadUTF8();
            }
            _computerInd = new ComputerIdentifier(uuidStr, macStr);

            // Both values are logged at info level once the identifier is built, so each request
            // records which computer it targeted.
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), uuidStr);
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), macStr);

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 管理テーブル機種情報削除LibAPIコマンド実行処理です。
        /// </summary>
        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            
            DpmAPIManager.GetAPI(SessionID).Resource.DeleteTgtSpecInfo(_computerInd);

            // 応答メッセージは現状使用せず
            _webResult = (int)LibAPIRetCode.LAE_Success;
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
	
        /// <summary>
        /// 管理テーブル機種情報削除LibAPIコマンド送信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Send response
            lock (ConnTunnel)
            {
                // This always writes 0, because the field is only ever set to 0.
                ConnTunnel.WriteInt(_webResult);
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
