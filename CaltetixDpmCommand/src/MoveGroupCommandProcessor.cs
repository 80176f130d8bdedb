/*
 * Asks the server to move a group, given by its source path, under a destination path. Pack warns
 * when the source path is null or empty. Then, under the connection lock, it writes the base
 * header, the source path, the destination path and the end marker. UnPack reads only the base
 * reply and returns its success flag.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// MoveGroupCommandProcessor
    /// </summary>
    public class MoveGroupCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="command"></param>
        public MoveGroupCommandProcessor(MoveGroupCommand command)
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

            string groupPath = (Command as MoveGroupCommand).SendSourceGroupPath;
            string toGroupPath = (Command as MoveGroupCommand).SendDestGroupPath;

            // Only the source path is checked; the destination path is written exactly as given,
            // and the warning uses the GROUPPATH resource key.
            if (string.IsNullOrEmpty(groupPath))
            {
                CheckParamWarnLog(ResourceMessages.GROUPPATH);
            }

            lock (connect)
            {
                base.Pack(connect);

                // The source path must come before the destination path, because the server reads
                // them in that order.
                connect.WriteString(groupPath, Command.IsOldApi);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPPATH), groupPath);
                connect.WriteString(toGroupPath, Command.IsOldApi);
                // Both paths are logged with the same message key, source first and destination
                // second, matching the order they are written.
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPPATH), toGroupPath);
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
                // No body follows the base reply for this command.
                ret = base.UnPack(connect);
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return ret;
        }
    }
}
