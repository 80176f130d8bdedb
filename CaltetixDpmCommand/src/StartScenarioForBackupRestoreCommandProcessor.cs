/*
 * Sends a request that runs a backup or restore scenario by name, then builds an audit event from
 * that name. After base.Pack, the body is only the scenario name string and the end marker. UnPack
 * reads nothing beyond base.UnPack. Enter and leave traces are logged at Info level.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class StartScenarioForBackupRestoreCommandProcessor : WinlinuxCommandProcessor
    {
        public StartScenarioForBackupRestoreCommandProcessor(StartScenarioForBackupRestoreCommand command)
        {
            this.Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            string scenarioname = ((StartScenarioForBackupRestoreCommand)this.Command).SendScenarioName;
            // A null or empty name only leads to this call. The name is still passed to
            // WriteString and to the log line below.
            if (string.IsNullOrEmpty(scenarioname))
            {
                CheckParamWarnLog(ResourceMessages.SCENARIONAME_NULLOREMPTY);
            }
            lock (connect)
            {
                base.Pack(connect);
                // The name is read once into a local, so the value that is written, the value that
                // is logged and the checked value are the same.
                connect.WriteString(scenarioname, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), scenarioname));
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool success = false;
            lock (connect)
            {
                success = base.UnPack(connect);
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return success;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event reads SendScenarioName from the command again instead of using the
            // local copy.
            return JSOXLog.StartScenarioForBackupRestore(
                ((StartScenarioForBackupRestoreCommand)this.Command).SendScenarioName);
        }
    }
}
