/*
 * Sends a request that stops the scenario for a group and builds an audit event from the same
 * fields. After base.Pack, the body is the group id as an int and one boolean taken from the
 * reflect sign, followed by the end marker. UnPack reads only what base.UnPack reads.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class SnrStopForGrpProcessor : WinlinuxCommandProcessor
    {
        public SnrStopForGrpProcessor(SnrStopForGrpCommand command)
        {
            this.Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // A null or empty id only leads to this call. If execution goes on, int.Parse below
            // throws on that value.
            if (string.IsNullOrEmpty(((SnrStopForGrpCommand)this.Command).SendGroupId))
            {
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }
            lock (connect)
            {
                base.Pack(connect);
                // The id must parse as an int. "7" is sent as 7, and a non-numeric or out-of-range
                // string throws before the boolean is written.
                connect.WriteInt(int.Parse(((SnrStopForGrpCommand)this.Command).SendGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), ((SnrStopForGrpCommand)this.Command).SendGroupId));
                connect.WriteBoolean(DataAccessHelper.getReflectSignByEnum(((SnrStopForGrpCommand)this.Command).SendReflectSign));
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool success = false;
            lock (connect)
            {
                success = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return success;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event records the id string and the enum value, not the converted int and
            // boolean.
            return JSOXLog.StopScenarioForGroup(
                ((SnrStopForGrpCommand)Command).SendGroupId, 
                ((SnrStopForGrpCommand) Command).SendReflectSign);
        }
    }
}
