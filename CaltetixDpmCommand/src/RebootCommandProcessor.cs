/*
 * Asks the service to reboot a single client identified by UUID and MAC. Pack runs three checks on
 * the identifier, then writes the base header and a one-entry UUID/MAC list under the connection
 * lock. UnPack reads the base status, then drains a counted list of strings from the reply and
 * discards them. GetJSOXEvent records the identifier.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 客户端重启
    /// </summary>
    public class RebootCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="reboot">客户端重启命令</param>
        public RebootCommandProcessor(RebootCommand reboot)
        {
            this.Command = reboot;
        }

        /// <summary>
        /// 封装Pack
        /// </summary>
        /// <param name="connect">连接</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // The three checks run in order: missing identifier, then a null UUID or MAC, then
            // both empty.
            if ((this.Command as RebootCommand).SendReboot == null)
            {
                CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
            }

            if ((this.Command as RebootCommand).SendReboot.UUID == null || (this.Command as RebootCommand).SendReboot.MACAddress == null)
            {
                CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
            }

            // Only the case where both are empty is reported. An empty UUID with a non-empty MAC,
            // or the reverse, passes and is sent as is.
            if (string.Empty == (this.Command as RebootCommand).SendReboot.UUID && string.Empty == (this.Command as RebootCommand).SendReboot.MACAddress)
            {
                CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
            }

            lock (connect)
            {
                base.Pack(connect);
                // A count of 1 is written ahead of the pair. This gives the same count-then-pairs
                // layout the power-on processor writes for a list holding one machine.
                int count = 1;
                connect.WriteInt(count);
                //写入UUID
                connect.WriteString((this.Command as RebootCommand).SendReboot.UUID, Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), (this.Command as RebootCommand).SendReboot.UUID));
                connect.WriteString((this.Command as RebootCommand).SendReboot.MACAddress, Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), (this.Command as RebootCommand).SendReboot.MACAddress));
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
                // The strings after the status are read whether or not the status signals success,
                // and their values are dropped; with a count of 0 the loop reads nothing.
                int count = connect.ReadPositiveInt();
                for (int i = 0; i < count; i++)
                {
                    connect.ReadString(Command.IsOldApi);
                }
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
            // The audit event uses the same identifier object that was written above.
            return JSOXLog.Reboot((this.Command as RebootCommand).SendReboot);
        }
    }
}
