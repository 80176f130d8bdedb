/*
 * Sends the order to shut down every client in one group. Pack checks the group id, then, under
 * the connection's lock, writes the base header, the id as a 32-bit int and a flag derived from
 * the command's reflect sign, and ends the record. UnPack takes the reply status from the base
 * class under the same lock.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 处理下发 指定组下所有客户端 需要关闭的命令
    /// </summary>
    public class PowerOffForGrpProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// 初始化执行者
        /// </summary>
        /// <param name="command">对应命令</param>
        public PowerOffForGrpProcessor(PowerOffForGrpCommand command)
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
            if (string.IsNullOrEmpty((this.Command as PowerOffForGrpCommand).SendGroupId))
            {
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }

            // Locking on the connection keeps this write sequence from interleaving with other
            // threads that lock the same connection object.
            lock (connect)
            {
                base.Pack(connect);
                // The id is text in the command but an int on the wire. int.Parse throws
                // FormatException for text such as "A1" and OverflowException above
                // Int32.MaxValue, after base.Pack has already written.
                connect.WriteInt(int.Parse((this.Command as PowerOffForGrpCommand).SendGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), (this.Command as PowerOffForGrpCommand).SendGroupId));

                connect.WriteBoolean(DataAccessHelper.getReflectSignByEnum((this.Command as PowerOffForGrpCommand).SendReflectSign));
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
