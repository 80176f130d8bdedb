/*
 * Sends a request to delete one managed computer, identified by UUID and MAC address, and records
 * an audit event for it. Pack passes each identifier problem it detects to CheckParamWarnLog.
 * Then, under the connection lock, it writes the base part, the UUID, the MAC address, the
 * deletion flag and the end marker. UnPack reads only the base reply. GetJSOXEvent builds the
 * audit event from the same identifier that was sent.
 */
using System;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    public class DeleteComputerCommandProcessor : WinlinuxCommandProcessor
    {
        public DeleteComputerCommandProcessor(DeleteComputerCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// 送信処理(DPMサーバ → AUサーバ)
        /// </summary>
        /// <param name="connect">コネクション</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            //①	パラメータのチェック

            //パラメータがNULL(無効なコンピュータ識別情報（SendComputerIdentifier）の場合）
            ComputerIdentifier computerIdentifier = (this.Command as DeleteComputerCommand).SendComputerIdentifier;
            if (computerIdentifier == null)
            {
                //「パラメータにnullが指定されています。」のウォーニングをログ出力
                CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
            }

            //(UUID or MACAdress)がnullの場合
            if (computerIdentifier.UUID == null || computerIdentifier.MACAddress == null)
            {
                //「UUID、MACAddressのどちらかが空の情報になっています。」のウォーニングをログ出力
                CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
            }

            //UUIDとMACの両方がEmpty指定された場合
            if (computerIdentifier.UUID.Equals(string.Empty) &&
                computerIdentifier.MACAddress.Equals(string.Empty))
            {
                //「UUIDとMACの両方に空が設定されています」のウォーニングをログ出力
                CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
            }

            //②	連携処理
            lock (connect)
            {
                // The field order on the wire is UUID, MAC address, then the deletion flag as a
                // boolean. The UUID and MAC are also written to the info log, but the flag is not.
                base.Pack(connect);

                connect.WriteString(computerIdentifier.UUID, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.UUID), computerIdentifier.UUID));

                connect.WriteString(computerIdentifier.MACAddress, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.MAC), computerIdentifier.MACAddress));
                connect.WriteBoolean((this.Command as DeleteComputerCommand).SendDelFlag);

                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 受信処理(DPMサーバ ← AUサーバ) 
        /// </summary>
        /// <param name="connect">コネクション</param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool unpacked = false;
            // Takes the same connection lock as Pack, so the base read is not interleaved with
            // other code that locks this connection.
            lock (connect)
            {
                unpacked = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return unpacked;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // Reads SendComputerIdentifier again from the command, so the audit event names the
            // same computer the message identified.
            return JSOXLog.DeleteComputer(((DeleteComputerCommand)this.Command).SendComputerIdentifier);
        }
    }
}
