/*
 * Deletes the target settings stored for one computer, identified by its UUID and MAC address.
 * Pack checks the identifier in three steps: object present, both parts non-null, not both empty.
 * It reports each failure through CheckParamWarnLog, then writes the base header, UUID, MAC and a
 * serial end marker under the connection lock. UnPack relies on the base reply alone. GetJSOXEvent
 * logs the same identifier object that was sent.
 */
using System;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
namespace Caltetix.Dpm.Command
{
    
    /// <summary>
    /// Class of process for deleting TGT Setting.
    /// </summary>
    public class DeleteTgtSpecInfoCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="command">OperationCommand object that is referred to process.</param>
        public DeleteTgtSpecInfoCommandProcessor(DeleteTgtSpecInfoCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// Send message
        /// </summary>
        /// <param name="connect">connection</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            ComputerIdentifier computerIdentifier = ((DeleteTgtSpecInfoCommand)this.Command).SendComputerIdentifier;
            if (computerIdentifier == null)
            {
                CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
            }
            // The null test on each part comes before the next test, which calls Equals on both
            // strings.
            if (computerIdentifier.UUID == null || computerIdentifier.MACAddress == null)
            {
                CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
            }
            // Only the case where both parts are empty is flagged. An identifier with a UUID and
            // an empty MAC, or the reverse, passes and is sent with one empty string.
            if (computerIdentifier.UUID.Equals(string.Empty) && computerIdentifier.MACAddress.Equals(string.Empty))
            {
                CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
            }
            lock (connect)
            {
                base.Pack(connect);
                // UUID is written first and MAC second, the same order
                // ExecFileSystemCommandProcessor uses; swapping these writes would swap the two
                // fields in the message.
                connect.WriteString(computerIdentifier.UUID, this.Command.IsOldApi);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), computerIdentifier.UUID);
                connect.WriteString(computerIdentifier.MACAddress, this.Command.IsOldApi);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), computerIdentifier.MACAddress);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Receive message from server
        /// </summary>
        /// <param name="connect">connection</param>
        /// <returns>true means success</returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool result = false;
            lock (connect)
            {
                result = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }

        /// <summary>
        /// Make JSOX information.
        /// </summary>
        /// <returns>JSOX information.</returns>
        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.DeleteTgtSpecInfo(((DeleteTgtSpecInfoCommand)this.Command).SendComputerIdentifier);
        }
    }
}
