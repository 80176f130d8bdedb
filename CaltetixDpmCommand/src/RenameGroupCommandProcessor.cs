/*
 * Renames a group on the service. Pack reads the current group path and the new name from the
 * command and checks that neither is null or empty. Under the connection lock it writes them after
 * the base header, path first, then name. UnPack returns only the base reply status.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 修改某组名称命令
    /// </summary>
    public class RenameGroupCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="command">修改某组名称命令</param>
        public RenameGroupCommandProcessor(RenameGroupCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// 封装Pack
        /// </summary>
        /// <param name="connect">连接</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            string groupPath = (this.Command as RenameGroupCommand).SendOldGroupPath;
            string groupName = (this.Command as RenameGroupCommand).SendNewGroupName;
            // Both values are checked before the lock, so the warnings come before anything is
            // written to the connection.
            if (string.IsNullOrEmpty(groupPath))
            {
                CheckParamWarnLog(ResourceMessages.GROUPPATH);
            }

            if (string.IsNullOrEmpty(groupName))
            {
                CheckParamWarnLog(ResourceMessages.GROUPNAME);
            }

            lock (connect)
            {
                base.Pack(connect);
                // The old path comes first and the new name second; swapping these two writes
                // would put the name in the path's slot of the record.
                connect.WriteString(groupPath, Command.IsOldApi);
                // The same resource message keys serve both as the validation warning above and as
                // the log format for these fields.
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPPATH), groupPath);
                connect.WriteString(groupName, Command.IsOldApi);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME), groupName);
                connect.WriteSerialEnd();
            }      

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 封装UnPack
        /// </summary>
        /// <param name="connect">连接</param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool status = false;
            lock (connect)
            {
                status = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return status;
        }
    }
}
