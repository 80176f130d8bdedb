/*
 * Sends a start-scenario request for a list of machines and builds an audit event from the same
 * list. Pack locks the connection, lets base.Pack write first, then writes the machine count and
 * two passes over the list. The first pass writes each machine's UUID and MAC address. The second
 * writes each machine's parameter names, parameter values and image name. The mode is written
 * last, as an int. UnPack reads only what base.UnPack reads.
 */
using System.Collections.Generic;

using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class StartScenarioCommandProcessor : WinlinuxCommandProcessor
    {
        public StartScenarioCommandProcessor(StartScenarioCommand command)
        {
            this.Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            IList<ComputerIdentifier> computeridentifierList = ((StartScenarioCommand)this.Command).SendComputerIndentifierList;
            // A null or empty list only leads to this call. A null list is dereferenced at Count
            // below, while an empty one writes a count of 0 and no machine entries.
            if (computeridentifierList == null || computeridentifierList.Count < 1)
            {
                CheckParamWarnLog(ResourceMessages.LIST_COMPUTERIDENTIFIER_NULL);
            }
            lock (connect)
            {
                base.Pack(connect);
                // The count is read once and drives both passes, so both passes cover the same
                // machines in the same order.
                int count = computeridentifierList.Count;
                connect.WriteInt(count);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT), count));
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDBEGIN));
                // The first pass writes only UUID and MAC for every machine, so all identities
                // come before any machine's parameters.
                for (int i = 0; i < count; i++)
                {
                    connect.WriteString(computeridentifierList[i].UUID, this.Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), computeridentifierList[i].UUID));
                    connect.WriteString(computeridentifierList[i].MACAddress, this.Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), computeridentifierList[i].MACAddress));
                }
                // For example, with machines A and B this pass writes A's name count and names,
                // A's value count and values, and A's image name, then the same for B. ParaName
                // and Para are counted separately, so their lengths need not match.
                for (int j = 0; j < count; j++)
                {
                    connect.WriteInt(computeridentifierList[j].ParaName.Count);
                    for (int k = 0; k < computeridentifierList[j].ParaName.Count; k++)
                    {
                        connect.WriteString(computeridentifierList[j].ParaName[k], this.Command.IsOldApi);
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGENAME), computeridentifierList[j].ParaName[k]));
                    }
                    connect.WriteInt(computeridentifierList[j].Para.Count);
                    for (int k = 0; k < computeridentifierList[j].Para.Count; k++)
                    {
                        // Parameter values use WriteString32, while every other string in this
                        // message uses WriteString.
                        connect.WriteString32(computeridentifierList[j].Para[k], this.Command.IsOldApi);
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PARA), computeridentifierList[j].Para[k]));
                    }
                    connect.WriteString(computeridentifierList[j].ImageName, this.Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGENAME), computeridentifierList[j].ImageName));
                }
                // SendMode is sent as its enum's underlying int value.
                int sendMode = (int)((StartScenarioCommand)this.Command).SendMode;
                connect.WriteInt(sendMode);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MODE), sendMode));
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDEND));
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
            // The audit event is built from the same list object that was sent.
            return JSOXLog.StartScenario(
                ((StartScenarioCommand)this.Command).SendComputerIndentifierList);
        }
    }
}
