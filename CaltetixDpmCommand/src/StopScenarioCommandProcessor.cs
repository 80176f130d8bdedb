/*
 * Sends a stop-scenario request for a list of machines and builds an audit event from the same
 * list. After base.Pack, Pack writes the machine count and then each machine's UUID and MAC
 * address in list order. It writes no parameters, image name or mode, which sets it apart from the
 * start request. UnPack reads only what base.UnPack reads.
 */
using System.Collections.Generic;

using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class StopScenarioCommandProcessor : WinlinuxCommandProcessor
    {
        public StopScenarioCommandProcessor(StopScenarioCommand command)
        {
            this.Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            IList<ComputerIdentifier> computeridentifierList = ((StopScenarioCommand)this.Command).SendComputerIndentifierList;
            // A null or empty list only leads to this call. A null list is dereferenced at Count
            // below, while an empty one sends a count of 0 and no pairs.
            if (computeridentifierList == null || computeridentifierList.Count < 1)
            {
                CheckParamWarnLog(ResourceMessages.LIST_COMPUTERIDENTIFIER_NULL);
            }
            lock (connect)
            {
                base.Pack(connect);
                int count = computeridentifierList.Count;
                connect.WriteInt(count);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT), count));
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDBEGIN));
                // The pairs are written one machine at a time. Two machines A and B give count 2,
                // A's UUID, A's MAC, B's UUID and B's MAC.
                for (int i = 0; i < count; i++)
                {
                    connect.WriteString(computeridentifierList[i].UUID, this.Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), computeridentifierList[i].UUID));
                    connect.WriteString(computeridentifierList[i].MACAddress, this.Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), computeridentifierList[i].MACAddress));
                }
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
            return JSOXLog.StopScenario(
                ((StopScenarioCommand)this.Command).SendComputerIndentifierList);
        }
    }
}
