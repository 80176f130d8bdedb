/*
 * Sets the automatic-update run time for one client. Pack checks that the time setting exists and
 * carries a UUID and MAC. Under the connection lock it writes the base header, the UUID and MAC
 * value as strings, and the whole setting object through WinlinuxObjectBaseProtocol, bracketed by
 * begin and end log entries. UnPack reads the base status, then drains a counted string list.
 * GetJSOXEvent records the setting.
 */
using System;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 设置AU运行时间 
    /// </summary>
    public class SetAUTimeCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// 设置AU运行时间 
        /// </summary>
        /// <param name="command">设置AU运行时间命令</param>
        public SetAUTimeCommandProcessor(SetAUTimeCommand command)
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
            AutoUpdateTimeSetting auTimeset = (this.Command as SetAUTimeCommand).SendAuTimeSetting;
            // The checks run in order: missing setting, then a null UUID or MAC, then both empty;
            // one empty identifier on its own passes.
            if (auTimeset == null)
            {
                CheckParamWarnLog(ResourceMessages.AUTOUPDTETIMESETTING);
            }

            if (auTimeset.UUID == null || auTimeset.MacAddress == null)
            {
                CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
            }

            if (auTimeset.UUID.Equals(string.Empty) && string.Empty.Equals(auTimeset.MacAddress.MacValue))
            {
                CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
            }

            lock (connect)
            {
                base.Pack(connect);
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDBEGIN));
                connect.WriteString((auTimeset.UUID), Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), (auTimeset.UUID)));
                // The MAC goes on the wire as MacAddress.MacValue, while the log line below
                // formats the MacAddress object itself.
                connect.WriteString((auTimeset.MacAddress.MacValue), Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), (auTimeset.MacAddress)));
                AutoUpdateTimeSetting data = (this.Command as SetAUTimeCommand).SendAuTimeSetting;
                // The setting is read from the command again, and it is the same object whose UUID
                // and MAC were just written. It is passed with the command to ObjectSendProtocol
                // inside the lock.
                WinlinuxObjectBaseProtocol.ObjectSendProtocol(data, connect, this.Command);
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDEND));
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
                // As in the reboot processor, this list is read and dropped regardless of the
                // status returned by base.UnPack.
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
            // The audit event uses the same time-setting object that Pack sent.
            return JSOXLog.SetAutoUpdateTime((this.Command as SetAUTimeCommand).SendAuTimeSetting);
        }
    }
}
