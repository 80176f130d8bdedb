/*
 * Asks the managed-PC agent to verify an administrator password. Pack sends the single password,
 * encrypted with the connection's key. UnPack relies on the base class to read the agent's answer
 * and returns its result. Each step holds a lock on the connection.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 
    ///  DpmManager -> PCCommonAgent              Operation   : + CheckAdminPassword       
    ///     管理者パスワードの照合
    ///     
    ///     CheckAdminPasswordCommandProcess -> PCCommonAgent <-> CheckAdminPasswordCommandProcess
    /// 
    /// </summary>
    public class CheckAdminPasswordCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckAdminPasswordCommandProcessor(CheckAdminPasswordCommand checkadminpassword)
            : base()
        {
            this.Command = checkadminpassword;
        }

        /// <summary>
        /// コマンドデータ送信
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            if (string.IsNullOrEmpty((this.Command as CheckAdminPasswordCommand).SendPassword))
            {
                // A null or empty password is reported through CheckParamWarnLog before the lock
                // is taken.
                CheckParamWarnLog(ResourceMessages.PASSWORD_NULLOREMPTY);
            }

            lock (connect)
            {
                base.Pack(connect);

                // The password is the only command-specific field, and it is encrypted with the
                // key that connect.EncodeKey() returns.
                connect.WriteEncryptString((this.Command as CheckAdminPasswordCommand).SendPassword, this.Command.IsOldApi, connect.EncodeKey());

                connect.WriteSerialEnd();

            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// コマンド応答受信
        /// </summary>
        /// <param name="connect"></param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool ret = false;
            lock (connect)
            {
                // The outcome of the check comes back as the base class's return value. No extra
                // fields are read.
                ret = base.UnPack(connect);
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }
    }
}
