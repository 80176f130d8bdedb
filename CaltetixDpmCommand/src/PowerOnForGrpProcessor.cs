/*
 * Sends a wake request for all clients of one group, mirroring the group power-off processor. Pack
 * validates the group id, then, under the connection lock, writes the base header, the id as an
 * int and a boolean from the reflect sign, and ends the record. UnPack returns the base status,
 * and GetJSOXEvent records the group id and reflect sign.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 处理下发 指定组下所有客户端 需要唤醒的命令
    /// </summary>
    public class PowerOnForGrpProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// 初始化执行者
        /// </summary>
        /// <param name="command">对应命令</param>
        public PowerOnForGrpProcessor(PowerOnForGrpCommand command)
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
            if (string.IsNullOrEmpty((this.Command as PowerOnForGrpCommand).SendGroupId))
            {
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }
            lock (connect)
            {
                base.Pack(connect);
                // The string id must parse as a 32-bit int. "12" is written as the int 12, while
                // non-numeric text makes int.Parse throw after base.Pack has already written into
                // the connection.
                connect.WriteInt(int.Parse((this.Command as PowerOnForGrpCommand).SendGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), (this.Command as PowerOnForGrpCommand).SendGroupId));
                // DataAccessHelper.getReflectSignByEnum turns the enum into the single boolean
                // that follows the group id.
                connect.WriteBoolean(DataAccessHelper.getReflectSignByEnum((this.Command as PowerOnForGrpCommand).SendReflectSign));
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

        /// <summary>
        /// 按钮日志格式化
        /// </summary>
        /// <returns>JSOXEvent</returns>
        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.PowerOnForGroup((this.Command as PowerOnForGrpCommand).SendGroupId, (this.Command as PowerOnForGrpCommand).SendReflectSign);
        }
    }
}
