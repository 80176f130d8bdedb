/*
 * Sends a network-setting change for one computer, identified by UUID and MAC. The message carries
 * the IP, the network sign flag, the default gateway and the subnet mask. Pack first checks the
 * identifier, then writes the fields after base.Pack under a lock on the connection. UnPack
 * returns only the base status, and GetJSOXEvent records the identifier and network info.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using System;

namespace Caltetix.Dpm.Command
{
    public class SetNetInfoForCMPProcessor
        : WinlinuxCommandProcessor
    {
        public SetNetInfoForCMPProcessor(SetNetInfoForCMPCommand command)
        {
            Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            ComputerIdentifier computer = (Command as SetNetInfoForCMPCommand).SendComputerIdntifier;
            // Both checks here only warn through CheckParamWarnLog. The identifier is used right
            // after them, so callers must supply it with at least one of UUID or MAC non-empty.
            if (computer == null)
            {
                CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
            }
            // The pair counts as missing only when both strings are exactly empty. For example, an
            // empty UUID with any MAC text passes.
            if (computer.UUID.Equals(String.Empty) && computer.MACAddress.Equals(String.Empty))
            {
                CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
            }
            lock (connect)
            {
                base.Pack(connect);
                // UUID, MAC and IP go out in this order, and each value is also traced to the log.
                connect.WriteString(computer.UUID, Command.IsOldApi);
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), computer.UUID));

                connect.WriteString(computer.MACAddress, Command.IsOldApi);
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), computer.MACAddress));

                connect.WriteString((Command as SetNetInfoForCMPCommand).SendIp, Command.IsOldApi);
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.IP), (Command as SetNetInfoForCMPCommand).SendIp));

                // SendNetworkInfo is read without a null check, so it must be set together with
                // the identifier. The sign flag comes before the gateway and mask strings.
                connect.WriteBoolean((Command as SetNetInfoForCMPCommand).SendNetworkInfo.NetworkSign);
                connect.WriteString((Command as SetNetInfoForCMPCommand).SendNetworkInfo.DefaultGateway, Command.IsOldApi);
                connect.WriteString((Command as SetNetInfoForCMPCommand).SendNetworkInfo.SubnetMask, Command.IsOldApi);

                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool CmdResult = false;
            lock (connect)
            {
                // This reply has no payload after the status, so the result of base.UnPack is
                // returned as it is.
                CmdResult = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return CmdResult;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event gets the same identifier and network info objects that Pack sent.
            return JSOXLog.UpdateComputerNetWork((Command as SetNetInfoForCMPCommand).SendComputerIdntifier
                                                   , (Command as SetNetInfoForCMPCommand).SendNetworkInfo);
        }
    }
}
