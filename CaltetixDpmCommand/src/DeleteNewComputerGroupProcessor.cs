/*
 * Asks the server to delete the new-computer group. The request has no payload beyond the header
 * the base class writes, so Pack only adds a serial end marker inside the connection lock. UnPack
 * returns the base class's status unchanged. Unlike the other delete processors here, this class
 * has no GetJSOXEvent override and is internal to its assembly.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// Class of process to the New PC group deletion.
    /// </summary>
    class DeleteNewComputerGroupProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="command">OperationCommand object that is referred to process.</param>
        public DeleteNewComputerGroupProcessor(DeleteNewComputerGroupCommand command)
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
            lock (connect)
            {
                base.Pack(connect);
                // The end marker follows the header even with no fields between them, the same
                // layout every other processor here uses.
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
                // The reply carries only the status that the base class handles; nothing further
                // is read from the connection.
                result = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }
    }

}
