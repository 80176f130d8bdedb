/*
 * Asks the server to power off a list of computers identified by UUID and MAC. Pack warns when the
 * list is missing or empty. Then, holding the connection lock, it writes the base header, the
 * count and each UUID/MAC pair, followed by the end marker. UnPack reads only the base reply and
 * returns its result, because no per-computer data comes back.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// ICMBPowerOffCommandProcessor
    /// </summary>
    public class ICMBPowerOffCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="icmbPowerOffCommand"></param>
        public ICMBPowerOffCommandProcessor(ICMBPowerOffCommand icmbPowerOffCommand)
        {
            Command = icmbPowerOffCommand;
        }

        #region 

        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            ICMBPowerOffCommand icmbPowerOffCommand = Command as ICMBPowerOffCommand;

            // Only the list itself is checked here; no entry is tested for both UUID and MAC being
            // empty before it is sent.
            if (icmbPowerOffCommand.SendComputerIDs == null || icmbPowerOffCommand.SendComputerIDs.Count == 0)
            {
                CheckParamWarnLog(ResourceMessages.LIST_COMPUTERIDENTIFIER_NULL);
            }

            lock (connect)
            {
                base.Pack(connect);

                // The count is written before the pairs, so the server reads exactly this many
                // UUID/MAC pairs; for example, 2 computers produce 2 followed by four strings.
                int computerCount = icmbPowerOffCommand.SendComputerIDs.Count;

                connect.WriteInt(computerCount);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.ILISTLENGTH),
                                         computerCount));
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDBEGIN));
                foreach (ComputerIdentifier computerId in icmbPowerOffCommand.SendComputerIDs)
                {
                    connect.WriteString(computerId.UUID, Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID),
                                                    computerId.UUID));

                    connect.WriteString(computerId.MACAddress, Command.IsOldApi);

                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC),
                                                    computerId.MACAddress));
                }

                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDEND));
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// UnPack
        /// </summary>
        /// <returns></returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool ret = false;

            lock (connect)
            {
                // Only the base reply is read, and its success flag is returned unchanged.
                ret = base.UnPack(connect);
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }

        #endregion
    }
}
