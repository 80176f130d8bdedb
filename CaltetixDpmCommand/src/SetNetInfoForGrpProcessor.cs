/*
 * Sends a network-setting change for a group. The message holds the numeric group id, a flag
 * derived from the group's target-object choice, the network sign flag, the default gateway and
 * the subnet mask. Pack writes these after base.Pack under a lock on the connection. UnPack
 * returns the base status, and GetJSOXEvent records the group id, network info and target choice.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using System;

namespace Caltetix.Dpm.Command
{
    public class SetNetInfoForGrpProcessor
        : WinlinuxCommandProcessor
    {
        public SetNetInfoForGrpProcessor(SetNetInfoForGrpCommand command)
        {
            Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // A missing group id and missing network info produce the same group-id warning, so
            // one message covers both cases.
            if (String.IsNullOrEmpty((Command as SetNetInfoForGrpCommand).SendGroupId)
                || ((Command as SetNetInfoForGrpCommand).SendNetworkInfo == null))
            {
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }
            lock (connect)
            {
                base.Pack(connect);

                // The group id travels as an int, so it must be a decimal integer string. For
                // example, "12" sends 12, while text such as "A1" makes int.Parse throw
                // FormatException after base.Pack has already written.
                connect.WriteInt(int.Parse((Command as SetNetInfoForGrpCommand).SendGroupId));
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID),
                    (Command as SetNetInfoForGrpCommand).SendGroupId));
                // DataAccessHelper.getReflectSignByEnum reduces the target-object enum to one flag
                // for the wire. The audit event below still receives the enum itself.
                connect.WriteBoolean(DataAccessHelper.getReflectSignByEnum((Command as SetNetInfoForGrpCommand).SendSetForObjectOfGrp));
                connect.WriteBoolean((Command as SetNetInfoForGrpCommand).SendNetworkInfo.NetworkSign);
                connect.WriteString((Command as SetNetInfoForGrpCommand).SendNetworkInfo.DefaultGateway, Command.IsOldApi);
                connect.WriteString((Command as SetNetInfoForGrpCommand).SendNetworkInfo.SubnetMask, Command.IsOldApi);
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
                CmdResult = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return CmdResult;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // The group id is passed to the audit log as the original string, not the parsed int.
            return JSOXLog.UpdateNetWorkForGroup((Command as SetNetInfoForGrpCommand).SendGroupId
                , (Command as SetNetInfoForGrpCommand).SendNetworkInfo
                , (Command as SetNetInfoForGrpCommand).SendSetForObjectOfGrp);
        }
    }
}
