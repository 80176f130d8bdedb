/*
 * Handles a power-on command. Recv reads a UUID string and then a MAC string from the tunnel and
 * wraps them as one ComputerIdentifier in a list. Exec passes that list to the session's
 * Power.PowerOn and records success, and Send writes that result back as a single int. Exec uses
 * the list built by Recv, and Send uses the value set by Exec, so the three must run in that order
 * on the same instance.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;


namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// 対象コンピュータ電源ON時のコンポーネント
    /// </summary>
    public class LACTgtPowerOn : LibAPICmd
    {
        private int _webResult;
        private IList<ComputerIdentifier> _computerIdentifierList;

        /// <summary>
        /// 通信トンネルから引数を取得する
        /// </summary>
        /// <param name="ConnTunnel"></param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
           // A fresh list is made on each Recv call, so it always holds just the one identifier
           // read below rather than piling up across calls.
           _computerIdentifierList = new List<ComputerIdentifier>();
           
            ComputerIdentifier cmpId;
            string uuid = "";
            string mac = "";
            // Both reads sit in one lock so that no other thread locking the same tunnel can read
            // between the UUID and the MAC, which must arrive in this order.
            lock (ConnTunnel)
            {
                uuid = ConnTunnel.ReadUTF8();
                mac = ConnTunnel.ReadUTF8();
            }
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), uuid);
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), mac);
            cmpId = new ComputerIdentifier(uuid, mac);
            _computerIdentifierList.Add(cmpId);
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 引数を基に、パラメータチェックを行い、処理を実行する
        /// </summary>
        public override void Exec()
        {
           DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // 対象コンピュータ電源ONを実行
            IDpmAPI apiManager = DpmAPIManager.GetAPI(this.SessionID);
            apiManager.Power.PowerOn(_computerIdentifierList);

            // This is reached only when PowerOn returns without throwing; Send writes this value
            // as it stands.
            _webResult = (int)LibAPIRetCode.LAE_Success;
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 返い値を通信チャンネルに設定する
        /// </summary>
        /// <param name="ConnTunnel"></param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

    }
}
