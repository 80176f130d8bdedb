/*
 * Asks the server to power off a list of computers. Pack validates the list and each entry. Then,
 * under the connection lock, it writes the base header, the count and each UUID/MAC pair, followed
 * by the end marker. UnPack reads only the base reply, and the audit event records the identifier
 * list that was sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// PowerOffCommandProcessor
    /// </summary>
    public class PowerOffCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="command"></param>
        public PowerOffCommandProcessor(PowerOffCommand command)
        {
            Command = command;
        }

        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            IList<ComputerIdentifier> computers = (Command as PowerOffCommand).SendComputerIndentifierList;

            if (computers == null || computers.Count<1)
            {
                CheckParamWarnLog(ResourceMessages.LIST_COMPUTERIDENTIFIER_NULL);
            }

            foreach (ComputerIdentifier c in computers)
            {
                // Equals is called on string.Empty rather than on the field, so a null UUID or MAC
                // counts as not empty instead of making the call fail; the warning fires only when
                // both are empty strings.
                if (string.Empty.Equals(c.MACAddress) && string.Empty.Equals(c.UUID))
                {
                    CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
                }
            }

            lock (connect)
            {
                base.Pack(connect);

                int computerCount = computers.Count;
                // The count written equals the number of pairs that follow; for example, 3
                // computers send 3 and then six strings.
                connect.WriteInt(computerCount);

                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT),
                                         computerCount));

                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDBEGIN));
                for (int i = 0; i < computerCount; ++i)
                {
                    connect.WriteString(computers[i].UUID, Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID),
                                                    computers[i].UUID));

                    connect.WriteString(computers[i].MACAddress, Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC),
                                                    computers[i].MACAddress));
                }

                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDEND));
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// UnPack
        /// </summary>
        /// <returns></returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool ret = false;

            lock (connect)
            {
                // The result is the base reply's success flag; nothing else is read.
                ret = base.UnPack(connect);
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // Built only from the identifier list that was sent; nothing from the reply feeds into
            // the audit event.
            return JSOXLog.PowerOff((Command as PowerOffCommand).SendComputerIndentifierList);
        }

    }
}
