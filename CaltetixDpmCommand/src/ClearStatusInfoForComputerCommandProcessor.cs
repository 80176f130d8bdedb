/*
 * Asks the managed-PC agent to clear one kind of status for a single computer and records the
 * request as an audit event. Pack checks the computer identifier, then sends its UUID, its MAC
 * address and the status kind as an int. UnPack only reads the base reply, and GetJSOXEvent
 * records the identifier.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 
    ///  DpmManager -> PCCommonAgent              Operation   : + ClearStatusInfoForComputer       
    ///     分発・復元状況のクリア
    ///     
    ///     ClearStatusInfoForComputerCommandProcess -> PCCommonAgent <-> ClearStatusInfoForComputerCommandProcess
    /// 
    /// </summary>
    public class ClearStatusInfoForComputerCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClearStatusInfoForComputerCommandProcessor(ClearStatusInfoForComputerCommand command)
            : base()
        {
            this.Command = command;
        }

        /// <summary>
        /// コマンドデータ送信
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            if ((this.Command as ClearStatusInfoForComputerCommand).SendComputerIdentifier == null)
            {
                // A missing identifier is reported through CheckParamWarnLog.
                CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
            }

            // UUID and MAC are copied into locals, so the checks and the writes below use the same
            // values.
            string sendUUID = (this.Command as ClearStatusInfoForComputerCommand).SendComputerIdentifier.UUID;
            string sendMACAddress = (this.Command as ClearStatusInfoForComputerCommand).SendComputerIdentifier.MACAddress;

            // A null in either value is reported.
            if (sendUUID == null || sendMACAddress == null)
            {
                CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
            }


            // A warning is logged only when both values are empty. One empty value is accepted,
            // for example an empty UUID with a MAC present.
            if (string.Empty == sendUUID && string.Empty == sendMACAddress)
            {
                CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
            }

            lock (connect)
            {
                base.Pack(connect);

                // Wire order is UUID, then MAC, then the status kind.
                connect.WriteString(sendUUID, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), sendUUID));

                connect.WriteString(sendMACAddress, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), sendMACAddress));

                // The enum is sent as its underlying int. The log line below formats the enum
                // itself, which shows its name for a defined value.
                connect.WriteInt((int)(this.Command as ClearStatusInfoForComputerCommand).SendStatusKind);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.CLEARSTATUS), (this.Command as ClearStatusInfoForComputerCommand).SendStatusKind));
                connect.WriteSerialEnd();

            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }


        /// <summary>
        /// コマンド応答受信
        /// </summary>
        /// <param name="connect"></param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            
            bool ret = false;
            lock (connect)
            {
                // No command-specific reply fields follow, so the base result is returned.
                ret = base.UnPack(connect);
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // Builds the audit event from the computer identifier only. The status kind is not
            // part of it.
            return JSOXLog.ClearStatusInfo((this.Command as ClearStatusInfoForComputerCommand).SendComputerIdentifier);
        }
    }

}
