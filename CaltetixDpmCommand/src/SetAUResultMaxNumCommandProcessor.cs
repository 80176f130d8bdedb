/*
 * Sets the maximum number of automatic-update results. Under the connection lock, Pack writes the
 * base header, a count of 1 and the number as a single string, with no parameter check. UnPack
 * reads the base status, then reads and discards a counted list of strings whatever the status.
 * GetJSOXEvent records the number.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 设置AU结果最大值
    /// </summary>
    public class SetAUResultMaxNumCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="setauresultmaxnum">设置AU结果最大值命令</param>
        public SetAUResultMaxNumCommandProcessor(SetAUResultMaxNumCommand setauresultmaxnum)
        {
            this.Command = setauresultmaxnum;
        }

        /// <summary>
        /// 封装Pack
        /// </summary>
        /// <param name="connect">连接</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (connect)
            {
                base.Pack(connect);
                // The value goes out as a list holding one string, so the count is fixed at 1.
                connect.WriteInt(1);
                // The number is converted with ToString, so 500 is sent as the text "500" rather
                // than as an int.
                connect.WriteString((this.Command as SetAUResultMaxNumCommand).SendMaxNumber.ToString(), Command.IsOldApi);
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
                // This count is read after base.UnPack even when the returned status is false.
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
            return JSOXLog.SetAUResultMaxNum((this.Command as SetAUResultMaxNumCommand).SendMaxNumber);
        }
    }
}
