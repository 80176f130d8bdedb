/*
 * Queries the execution status of scenarios on a list of machines and collects one status record
 * per machine. Pack sends the number of identifiers, then the UUID, MAC and CallBackID of each,
 * and finally SendFromPolling. UnPack reads further only when base.UnPack succeeds, and builds an
 * IScenarioExecutionStatusInfo list that it stores on the command. Each record's layout depends on
 * its own error code, so the reader must branch exactly as the server writes. Both directions run
 * under a lock on the shared connection.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class GetScenarioStatusCommandProcessor : WinlinuxCommandProcessor
    {
        public GetScenarioStatusCommandProcessor(GetScenarioStatusCommand command)
        {
            Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            IList<ComputerIdentifier> sendComputerIds = (this.Command as GetScenarioStatusCommand).SendComputerIds;

            // A null or empty list is reported through CheckParamWarnLog, which throws 7896
            // before any byte of the request is written.
            if (sendComputerIds == null || sendComputerIds.Count == 0)
            {
                CheckParamWarnLog(ResourceMessages.LIST_COMPUTERIDENTIFIER_NULL);
            }

            lock (connect)
            {
                base.Pack(connect);

                // Each identifier takes three fields, so two machines produce a count of 2
                // followed by six values.
                int count = sendComputerIds == null ? 0 : sendComputerIds.Count;
                connect.WriteInt(count);

                for (int i = 0; i < count; i++)
                {
                    connect.WriteString(sendComputerIds[i].UUID, Command.IsOldApi);
                    connect.WriteString(sendComputerIds[i].MACAddress, Command.IsOldApi);
                    connect.WriteInt(sendComputerIds[i].CallBackID);
                }
                // SendFromPolling comes after all identifiers, as the last field before the end
                // marker.
                connect.WriteInt((this.Command as GetScenarioStatusCommand).SendFromPolling);
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            Boolean isSucceed = false;
            lock (connect)
            {
                isSucceed = base.UnPack(connect);

                // On failure nothing more is read, and RecScenarioExecutionStatusInfo keeps
                // whatever it held before.
                if (isSucceed)
                {
                    Int32 listCount = connect.ReadInt();
                    // listCount serves both as the list's initial capacity and as the loop bound.
                    IList<IScenarioExecutionStatusInfo> recScenarioExecutionStatusInfo
                            = new List<IScenarioExecutionStatusInfo>(listCount);
                    for (int i = 0; i < listCount; i++)
                    {
                        IScenarioExecutionStatusInfo statusInfo = new ScenarioExecutionStatusInfo();

                        statusInfo.UUID = connect.ReadString(Command.IsOldApi);
                        DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), statusInfo.UUID));

                        statusInfo.MacAddress = connect.ReadString(Command.IsOldApi);
                        DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), statusInfo.MacAddress));

                        statusInfo.ErrorCode = connect.ReadInt();
                        DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.ERRORCODE), statusInfo.ErrorCode));

                        statusInfo.ErrorMessage = connect.ReadString(Command.IsOldApi);
                        DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.ERRORMESSAGE), statusInfo.ErrorMessage));

                        // For a nonzero ErrorCode, the entry ends after the error message. Only a
                        // zero code is followed by the scenario fields. Reading those fields for a
                        // failed machine would misalign every entry after it.
                        if (statusInfo.ErrorCode == 0)
                        {
                            statusInfo.ScenarioName = connect.ReadString(Command.IsOldApi);
                            DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), statusInfo.ScenarioName));

                            // Both status integers are mapped through ReadEnum, with NULL as its
                            // third argument.
                            statusInfo.OldStatus = (ScenarioOldStatus)DataAccessHelper.ReadEnum(typeof(ScenarioOldStatus), connect.ReadInt(), ScenarioOldStatus.NULL);
                            statusInfo.Status = (ScenarioStatus)DataAccessHelper.ReadEnum(typeof(ScenarioStatus), connect.ReadInt(), ScenarioStatus.NULL);
                            statusInfo.ScenarioPhaseCur = connect.ReadInt();
                            statusInfo.ScenarioPhaseAll = connect.ReadInt();
                            statusInfo.ScenarioCur = connect.ReadInt();
                            statusInfo.ScenarioAll = connect.ReadInt();
                            // PackageMessage and FileExecuteResult are read with ReadUTF8(true)
                            // rather than ReadString, so they do not take the IsOldApi flag.
                            statusInfo.PackageMessage = connect.ReadUTF8(true);
                            statusInfo.FileStatus = connect.ReadInt();
                            statusInfo.FileResult = connect.ReadInt();
                            statusInfo.FileResultMessage = connect.ReadString(Command.IsOldApi);
                            statusInfo.ImageName = connect.ReadString(Command.IsOldApi);
                            statusInfo.FileExecuteResult = connect.ReadUTF8(true);
                        }

                        recScenarioExecutionStatusInfo.Add(statusInfo);
                    }

                    (this.Command as GetScenarioStatusCommand).RecScenarioExecutionStatusInfo = recScenarioExecutionStatusInfo;
                }
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return isSucceed;
        }
    }
}
