/*
 * Sends a request that updates a group's scenario assignment, then builds an audit event from the
 * same command fields. After base.Pack, Pack writes the group id as an int, a boolean taken from
 * the reflect sign, the scenario name, the schedule int and the schedule time string, and then
 * ends the message. UnPack reads only what base.UnPack reads.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class SnrAssignUpdateForGrpProcessor : WinlinuxCommandProcessor
    {
        public SnrAssignUpdateForGrpProcessor(SnrAssignUpdateForGrpCommand command)
        {
            Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // A null or empty group id only leads to this call. If execution goes on, int.Parse
            // below throws for null and for an empty string.
            if (string.IsNullOrEmpty(((SnrAssignUpdateForGrpCommand)Command).SendGroupId))
            {
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }
            lock (connect)
            {
                base.Pack(connect);
                // The group id is held as a string but sent as an int, so it must parse. "12" is
                // written as 12. "12a" throws FormatException, and a value above int.MaxValue
                // throws OverflowException.
                connect.WriteInt(int.Parse(((SnrAssignUpdateForGrpCommand)Command).SendGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID),
                                                ((SnrAssignUpdateForGrpCommand) Command).SendGroupId));
                // The message carries one boolean, which DataAccessHelper.getReflectSignByEnum
                // derives from the reflect-sign enum.
                connect.WriteBoolean(DataAccessHelper.getReflectSignByEnum(((SnrAssignUpdateForGrpCommand)Command).SendReflectSign));
                connect.WriteString(((SnrAssignUpdateForGrpCommand)Command).SendScenarioName, Command.IsOldApi);
                connect.WriteInt(((SnrAssignUpdateForGrpCommand)Command).SendScenarioSchedule);
                connect.WriteString(((SnrAssignUpdateForGrpCommand)Command).SendScheduleTime, Command.IsOldApi);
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
            // The audit event gets the group id as the raw string and the reflect sign as the
            // enum, not the int and boolean that were sent.
            return JSOXLog.UpdateAssignScenarioForGroup(
                ((SnrAssignUpdateForGrpCommand)Command).SendGroupId, 
                ((SnrAssignUpdateForGrpCommand) Command).SendScenarioName,
                ((SnrAssignUpdateForGrpCommand) Command).SendScenarioSchedule, 
                ((SnrAssignUpdateForGrpCommand) Command).SendScheduleTime,
                ((SnrAssignUpdateForGrpCommand) Command).SendReflectSign);
        }
    }
}
