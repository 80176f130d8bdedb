/*
 * Sends a file to one client machine together with the admin password and the target's MAC, UUID
 * and OS type. Pack reads all values from the command first. Then, under the connection lock, it
 * writes them after the base header in a fixed order, ending with the length-prefixed file bytes.
 * UnPack returns only the base reply status.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 客户端下载文件
    /// </summary>
    public class PrepFileCopyCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// 构造函数 用于处理消息
        /// </summary>
        /// <param name="command">对应命令</param>
        public PrepFileCopyCommandProcessor(PrepFileCopyCommand command)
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

            string adminPwd = (this.Command as PrepFileCopyCommand).Adminpwd;
            byte[] fileData = (this.Command as PrepFileCopyCommand).Filedata;
            string mac = (this.Command as PrepFileCopyCommand).Mac;
            string uuid = (this.Command as PrepFileCopyCommand).Uuid;
            int ostype = (this.Command as PrepFileCopyCommand).Ostype;

            lock (connect)
            {
                base.Pack(connect);

                // The field order is admin password, MAC, UUID, OS type, length, then bytes;
                // changing it changes the record the service receives.
                connect.WriteString(adminPwd, Command.IsOldApi);
                // Only a fixed mask is logged in place of the password, so the trace never holds
                // its value.
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.ADMINPWD), "******");
                connect.WriteString(mac, Command.IsOldApi);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), mac);
                connect.WriteString(uuid, Command.IsOldApi);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), uuid);
                connect.WriteInt(ostype);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.OSTYPE), ostype);
                // The byte count goes ahead of the bytes and tells where the data ends: a
                // 1024-byte file writes the int 1024 followed by 1024 bytes. A null Filedata
                // throws NullReferenceException here, after the earlier fields are already
                // written.
                connect.WriteInt(fileData.Length);
                connect.WriteByteArray(fileData);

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
