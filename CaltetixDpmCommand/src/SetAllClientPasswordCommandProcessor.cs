/*
 * Sets one password for client machines. Pack checks that the password is not null. Then, under
 * the connection lock, it writes the base header, the execution-type flag and the password
 * encrypted with the connection's key, and ends the record. UnPack returns only the base reply
 * status.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 设置客户端密码
    /// </summary>
    public class SetAllClientPasswordCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// 设置客户端密码
        /// </summary>
        /// <param name="command">设置客户端密码命令</param>
        public SetAllClientPasswordCommandProcessor(SetAllClientPasswordCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// 封装Pack
        /// </summary>
        /// <param name="connect">连接</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            string password = (this.Command as SetAllClientPasswordCommand).SendPassword;
            // Only null is checked; an empty string passes and is encrypted and sent like any
            // other value.
            if (password == null)
            {
                CheckParamWarnLog(ResourceMessages.PASSWORD_NULL);
            }

            lock (connect)
            {
                base.Pack(connect);
                ////写执行类型
                connect.WriteBoolean((this.Command as SetAllClientPasswordCommand).SendIsExecScenario);
                // The key comes from connect.EncodeKey() on this same connection. Unlike the plain
                // fields of the other processors, the password is never logged.
                connect.WriteEncryptString(password, Command.IsOldApi, connect.EncodeKey());
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 封装UnPack
        /// </summary>
        /// <param name="connect">连接</param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool status = false;
            lock (connect)
            {
                status = base.UnPack(connect);
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return status;
        }
    }
}
