/*
 * Deletes one managed computer for a remote client. Recv reads the computer's UUID, its MAC and a
 * delete flag from the tunnel. Exec passes the resulting identifier and the flag to the session's
 * resource API. Send writes back a single integer. The three methods share state only through the
 * private fields, so Exec uses what Recv stored and Send reports what Exec left in the result
 * field.
 */
using System.Web;
using Caltetix.Dpm.Model;
using WebConsole.Common.Util;
namespace Caltetix.Dpm.LibAPI
{
	/// <summary>
	/// LACDeleteComputerクラスは、コンピューター削除LibAPIコマンドデータです。
	/// </summary>
    public class LACDeleteComputer : LibAPICmd
    {
        private ComputerIdentifier _computerInd;
        /// <summary>
        /// This field is only ever assigned 0, which is also its default, so Send writes 0 in every
        /// case.
        /// </summary>
        private int _webResult;
        private bool _delFlag;

        /// <summary>
        /// コンピューター削除LibAPIコマンド受信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Recv param
            string uuidStr = "";
            string macStr = "";
            // The UUID, MAC and flag are read in this fixed order to match the client's layout.
            // The lock stops other code that locks the same tunnel from reading between them.
            lock (ConnTunnel)
            {
                uuidStr = ConnTunnel.ReadUTF8();
                macStr = ConnTunnel.ReadUTF8();
                _delFlag = ConnTunnel.ReadBoolean();
            }
            _computerInd = new ComputerIdentifier(uuidStr, macStr);

            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), uuidStr);
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), macStr);

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// コンピューター削除LibAPIコマンド実行処理です。
        /// </summary>
        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            
            // The API object is looked up from SessionID on each call, so the deletion goes
            // through this command's session.
            DpmAPIManager.GetAPI(SessionID).Resource.DeleteComputer(_computerInd, _delFlag);

            // 応答メッセージは現状使用せず
            _webResult = (int)LibAPIRetCode.LAE_Success;
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
	
        /// <summary>
        /// コンピューター削除LibAPIコマンド送信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Send response
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
