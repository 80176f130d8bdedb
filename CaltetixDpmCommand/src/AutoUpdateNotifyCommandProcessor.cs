/*
 * Sends the automatic update setting to the managed-PC agent. Pack writes a group-select flag, a
 * group id, a reflect flag and then the target computers. UnPack reads the reply through the base
 * class only. Both methods hold a lock on the connection for their whole write or read, so another
 * thread using the same connection object cannot interleave its own data with this command's.
 */
using System;
using System.Collections.Generic;

using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 
    ///  DpmManager -> PCCommonAgent              Operation   : AutoUpdateNotify       
    ///     分発設定(自動分発設定) 
    ///     
    ///     AutoUpdateNotifyCommandProcess -> PCCommonAgent <-> AutoUpdateNotifyCommandProcess
    /// 
    /// </summary>
    public   class  AutoUpdateNotifyCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoUpdateNotifyCommandProcessor(AutoUpdateNotifyCommand autoUpdateExecute):base()
        {
            this.Command = autoUpdateExecute;
        }


        /// <summary>
        /// コマンドデータ送信
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            List<ComputerIdentifier> sendComputers = (this.Command as AutoUpdateNotifyCommand).SendComputers;
            if (sendComputers == null)
            {
                // A missing computer list is reported through CheckParamWarnLog before the lock is
                // taken.
                CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
            }

            lock (connect)
            {
                // The base class's Pack runs first, so the fields written here follow whatever it
                // puts on the connection.
                base.Pack(connect);

                // Wire order after the base fields: group-select flag, group id, reflect flag,
                // computer count, then UUID and MAC for each computer.
                connect.WriteBoolean((this.Command as AutoUpdateNotifyCommand).SendgroupSelect);

                // Convert.ToInt32 sends the group id as a 32-bit value. A null object yields 0,
                // and a number outside the Int32 range throws OverflowException.
                connect.WriteInt(Convert.ToInt32((this.Command as AutoUpdateNotifyCommand).SendGroupId));
                // DataAccessHelper.getReflectSignByEnum turns SendReflectSign into the boolean
                // that is written here.
                connect.WriteBoolean(DataAccessHelper.getReflectSignByEnum((this.Command as AutoUpdateNotifyCommand).SendReflectSign));

                // PC
                connect.WriteInt(sendComputers.Count);
                // Each computer adds two strings, UUID then MAC. With two computers the sequence
                // is 2, UUID1, MAC1, UUID2, MAC2.
                foreach (ComputerIdentifier sendComputer in sendComputers)
                {
                    connect.WriteString(sendComputer.UUID, this.Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), sendComputer.UUID));

                    connect.WriteString(sendComputer.MACAddress, this.Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), sendComputer.MACAddress));
                }
                // The payload is closed only after every computer has been written.
                connect.WriteSerialEnd();

            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// コマンド応答受信
        /// </summary>
        /// <param name="connect"></param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool ret = false;
            lock (connect)
            {
                ret = base.UnPack(connect);
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }

    }

}
