/*
 * Sends a wake request for an explicit list of client machines, each identified by UUID and MAC.
 * Pack checks the list, then, under the connection's lock, writes the base header, the list count
 * and each UUID/MAC pair, and closes the record. UnPack returns the base reply status, and
 * GetJSOXEvent builds the audit event from the same list.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 给客户端开机
    /// </summary>
    public class PowerOnCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// 构造函数 用于处理消息
        /// </summary>
        /// <param name="command">对应命令</param>
        public PowerOnCommandProcessor(PowerOnCommand command)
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
            ////检查计算机标识列表
            IList<ComputerIdentifier> list = (this.Command as PowerOnCommand).SendComputerIndentifierList;
            // A null list and an empty list are both reported through the same warning.
            if (list == null || list.Count < 1)
            {
                CheckParamWarnLog(ResourceMessages.LIST_COMPUTERIDENTIFIER_NULL);
            }

            lock (connect)
            {
                base.Pack(connect);
                int count = list.Count;
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT), count));
                // The count comes first and fixes how many UUID/MAC pairs follow. For two machines
                // the body is 2, uuid1, mac1, uuid2, mac2, with each UUID written before its MAC.
                connect.WriteInt(count);
                for (int i = 0; i < count; i++)
                {
                    connect.WriteString(list[i].UUID, Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), list[i].UUID));
                    connect.WriteString(list[i].MACAddress, Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), list[i].MACAddress));
                }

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
            // The audit event is built from the same list that Pack sent.
            return JSOXLog.PowerOn((this.Command as PowerOnCommand).SendComputerIndentifierList);
        }
    }
}
