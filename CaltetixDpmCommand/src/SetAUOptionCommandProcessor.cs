/*
 * Sends the automatic-update options to the service. Pack checks that an option object is present.
 * Under the connection lock it writes three ints and a boolean from that object, followed by its
 * time setting serialized through WinlinuxObjectBaseProtocol. UnPack returns the base status and,
 * only on success, reads and drops a counted list of strings. GetJSOXEvent records the options.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 设置AU选项 
    /// </summary>
    public class SetAUOptionCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// 设置AU选项 
        /// </summary>
        /// <param name="setauoption">设置AU选项命令</param>
        public SetAUOptionCommandProcessor(SetAUOptionCommand setauoption)
        {
            this.Command = setauoption;
        }

        /// <summary>
        /// 封装Pack
        /// </summary>
        /// <param name="connect">连接</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            ////检查AutoUpdateOption
            if ((this.Command as SetAUOptionCommand).SendAutoUpdateOption == null)
            {
                CheckParamWarnLog(ResourceMessages.AUTOUPDATEOPTION_NULL);
            }

            lock (connect)
            {
                base.Pack(connect);
                // The write order is MaxClient, MaxTransferRate, MaxTransferRateControl,
                // AuDefault, then the time setting; the values are sent as they stand.
                connect.WriteInt((this.Command as SetAUOptionCommand).SendAutoUpdateOption.MaxClient);
                connect.WriteInt((this.Command as SetAUOptionCommand).SendAutoUpdateOption.MaxTransferRate);
                connect.WriteBoolean((this.Command as SetAUOptionCommand).SendAutoUpdateOption.MaxTransferRateControl);
                connect.WriteInt((this.Command as SetAUOptionCommand).SendAutoUpdateOption.AuDefault);
                // The nested time setting is not written field by field here. It is handed,
                // together with the command and this connection, to ObjectSendProtocol while the
                // lock is still held.
                WinlinuxObjectBaseProtocol.ObjectSendProtocol((this.Command as SetAUOptionCommand).SendAutoUpdateOption.AuTimeSetting, connect, this.Command);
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
                // The trailing string list is read only when the base status is true, unlike the
                // reboot and AU-time processors; on a false status nothing after it is read.
                if (status)
                {
                    int count = connect.ReadPositiveInt();
                    for (int i = 0; i < count; i++)
                    {
                        connect.ReadString(Command.IsOldApi);
                    }
                }
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return status;
        }

        /// <summary>
        /// 按钮日志格式化
        /// </summary>
        /// <returns>JSOXEvent</returns>
        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event is built from the same option object whose fields Pack wrote.
            return JSOXLog.SetAUOption((this.Command as SetAUOptionCommand).SendAutoUpdateOption);
        }
    }
}
