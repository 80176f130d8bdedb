/*
 * Sends the guard level for each audited operation type. There are seventeen values, from adding a
 * computer through the automatic update time setting, and each is narrowed to a 16-bit short. Pack
 * writes them after base.Pack under a lock on the connection and ends with WriteSerialEnd. UnPack
 * reads only the base status, and GetJSOXEvent passes the same GuardParameter to the audit log.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class SetGuardParameterCommandProcessor : WinlinuxCommandProcessor
    {
        public SetGuardParameterCommandProcessor(SetGuardParameterCommand command)
        {
            Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (connect)
            {
                base.Pack(connect);
                // SendGuardParameter is used without a null check, so it must be set before Pack
                // runs.
                GuardParameter guardParmeter = (Command as SetGuardParameterCommand).SendGuardParameter;
                // Each cast keeps only the low 16 bits, so a level must lie in -32768..32767 to
                // arrive unchanged. The order of these writes is the order the reader expects.
                connect.WriteShort((short)guardParmeter.AddComputer);
                connect.WriteShort((short)guardParmeter.DeleteComputer);
                connect.WriteShort((short)guardParmeter.AddGroup);
                connect.WriteShort((short)guardParmeter.DeleteGroup);
                connect.WriteShort((short)guardParmeter.CreateScenario);
                connect.WriteShort((short)guardParmeter.UpdateScenario);
                connect.WriteShort((short)guardParmeter.DeleteScenario);
                connect.WriteShort((short)guardParmeter.AssignmentScenario);
                connect.WriteShort((short)guardParmeter.RelaseScenario);
                connect.WriteShort((short)guardParmeter.ExecutionScenario);
                connect.WriteShort((short)guardParmeter.StopScenario);
                connect.WriteShort((short)guardParmeter.ChangeClientPassword);
                connect.WriteShort((short)guardParmeter.OnOff);
                connect.WriteShort((short)guardParmeter.DIBExec);
                connect.WriteShort((short)guardParmeter.DownloadSetting);
                connect.WriteShort((short)guardParmeter.AuOptionSetting);
                connect.WriteShort((short)guardParmeter.AuTimeSetting);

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
                // Only the base status is read. Unlike the detail-settings and preparation
                // processors, no trailing list is drained here.
                CmdResult = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return CmdResult;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event receives the whole GuardParameter that was sent, so the recorded
            // values match the transmitted ones.
            return JSOXLog.UpdateGuardParameter((Command as SetGuardParameterCommand).SendGuardParameter);
        }
    }
}
