/*
 * Asks the server for the scenario names that can be used for backup or restore, and stores them
 * on the command. The request holds only what base.Pack writes, then the serial end marker. The
 * reply is a count followed by that many strings. Each string is read with the command's IsOldApi
 * flag so the string format matches the peer. Both methods hold a lock on the shared connection
 * for the whole exchange, so another thread's fields cannot be mixed into it.
 */
using System;

namespace Caltetix.Dpm.Command
{
    public class GetScenarioNameForBackupRestoreCommandProcessor : WinlinuxCommandProcessor
    {
        public GetScenarioNameForBackupRestoreCommandProcessor(GetScenarioNameForBackupRestoreCommand getscenarionameforbackuprestore)
        {
            Command = getscenarionameforbackuprestore;
        }

        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            // The lock keeps base.Pack's output and the end marker together on the wire.
            lock (connect)
            {
                base.Pack(connect);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        protected override System.Boolean UnPack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            Boolean isSucceed = false;
            lock (connect)
            {
                // The count and names are read whatever base.UnPack returned. The array is
                // assigned in every case, and the success flag is only handed back to the caller.
                isSucceed = base.UnPack(connect);
                Int32 ScenarioNameCount = connect.ReadPositiveInt();
                DpmLog.Trace.Debug(String.Format(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.COUNT), ScenarioNameCount));
                String[] recScenarioName = new String[ScenarioNameCount];
                for (int i = 0; i < recScenarioName.Length; i++)
                {
                    recScenarioName[i] = connect.ReadString(Command.IsOldApi);
                    DpmLog.Trace.Info(String.Format(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.SCENARIONAME), recScenarioName[i]));
                }
                (this.Command as GetScenarioNameForBackupRestoreCommand).RecScenarioName = recScenarioName;
            }
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
            return isSucceed;
        }
    }
}
