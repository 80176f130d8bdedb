/*
 * Sends a request to delete one group by its numeric ID and reads back the server's status. Pack
 * checks the ID string. Then, while holding a lock on the connection, it writes the common header
 * through the base class, the ID as an int and a serial end marker. UnPack takes the same lock and
 * relies on the base class alone for the reply. GetJSOXEvent builds the audit record from the same
 * SendGroupId that was sent.
 */
using System;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// Class of process to the directory deletion.
    /// </summary>
    public class DeleteGroupCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deletegroup">OperationCommand object that is referred to process.</param>
        public DeleteGroupCommandProcessor(DeleteGroupCommand deletegroup)
        {
            this.Command = deletegroup;
        }

        /// <summary>
        /// Send message
        /// </summary>
        /// <param name="connect">connection</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            string strGroupId = ((DeleteGroupCommand)this.Command).SendGroupId;
            // An empty ID and the literal "0" are both treated as no group, and both pass through
            // CheckParamWarnLog before anything is written.
            if (string.IsNullOrEmpty(strGroupId) || "0".Equals(strGroupId))
            {
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }
            // The lock keeps header, payload and end marker together as one message when other
            // threads hold the same connection.
            lock (connect)
            {
                base.Pack(connect);
                // The ID is a string on the command but an int in the message, so "12" is written
                // as 12; int.Parse throws on null or on text that is not a whole number in int
                // range.
                connect.WriteInt(int.Parse(strGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), strGroupId));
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
            // The audit record receives the ID string as held on the command, not the parsed int.
            return JSOXLog.DeleteGroup(((DeleteGroupCommand)this.Command).SendGroupId);
        }
    }
}
