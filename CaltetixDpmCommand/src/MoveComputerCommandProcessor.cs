/*
 * Moves a list of computers into a target group on the server. Pack checks the list, each entry's
 * identifiers and the group id. Then, under the connection lock, it writes the base header, the
 * group id as an int, the destination path, the delete flag, the count and each UUID/MAC pair.
 * UnPack reads only the base reply, and the audit event records the group id and the computer
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// MoveComputerCommandProcessor
    /// </summary>
    public class MoveComputerCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="command"></param>
        public MoveComputerCommandProcessor(MoveComputerCommand command)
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

            IList<ComputerIdentifier> computers = (Command as MoveComputerCommand).SendComputers;

            if (computers == null || computers.Count < 1)
            {
                CheckParamWarnLog(ResourceMessages.LIST_ICOMPUTERINFO_NULL);
            }

            foreach (ComputerIdentifier c in computers)
            {
                // An entry is flagged only when UUID and MAC are both empty strings; either one on
                // its own is accepted.
                if (c.UUID.Equals(string.Empty) && c.MACAddress.Equals(string.Empty))
                {
                    CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
                }
            }

            string sendGroupId = (Command as MoveComputerCommand).SendGroupId;
            // The group id is kept as a string but is later parsed as a decimal int; for example,
            // "7" is sent as the int 7.
            if (string.IsNullOrEmpty(sendGroupId))
            {
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }

            lock (connect)
            {
                base.Pack(connect);

                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDBEGIN));
                // Int32.Parse here accepts only decimal integer text; an id such as "abc" throws a
                // FormatException, and one beyond the int range throws an OverflowException.
                connect.WriteInt(Int32.Parse(sendGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME),
                                                sendGroupId));

                string sendGroupPath = (Command as MoveComputerCommand).SendDestGroupPath;
                connect.WriteString(sendGroupPath, Command.IsOldApi);

                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPPATH),
                                                sendGroupPath));

                // The delete flag sits between the path and the count; the order group id, path,
                // flag, count, then pairs must match the order in which the server reads them.
                connect.WriteBoolean((Command as MoveComputerCommand).SendDelFlag);

                int computerCount = computers.Count;
                connect.WriteInt(computerCount);


                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT),
                                         computerCount));

                // Each computer sends UUID then MAC, so a count of 3 is followed by six strings.
                for (int i = 0; i < computerCount; i++)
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
                // No body is read for this command; the result is the base reply's success flag.
                ret = base.UnPack(connect);
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event takes the group id string and the computer list as they were sent;
            // nothing from the reply feeds into it.
            return JSOXLog.MoveComputer((Command as MoveComputerCommand).SendGroupId,
                (Command as MoveComputerCommand).SendComputers);
        }

    }
}
