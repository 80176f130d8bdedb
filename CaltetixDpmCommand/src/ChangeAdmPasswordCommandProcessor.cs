/*
 * Asks the managed-PC agent to change its administrator password. Pack sends the old and new
 * passwords, each encrypted, and UnPack takes the agent's answer from the base class's reply
 * handling. The connection is locked during each step, so the two encrypted strings go out
 * together behind the base fields.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 
    ///  DpmManager -> PCCommonAgent              Operation   : + ChangeAdmPassword       
    ///     管理者パスワード変更
    ///     
    ///     ChangeAdmPasswordCommandProcess -> PCCommonAgent <-> ChangeAdmPasswordCommandProcess
    /// 
    /// </summary>
    public class ChangeAdmPasswordCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangeAdmPasswordCommandProcessor(ChangeAdmPasswordCommand changepassword):base()
        {
            this.Command = changepassword;
        }

        /// <summary>
        /// コマンドデータ送信
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));


            // A null or empty password, old or new, is reported through CheckParamWarnLog before
            // anything is written.
            if ( string.IsNullOrEmpty((this.Command as ChangeAdmPasswordCommand).SendOldPassword ))
            {
                CheckParamWarnLog(ResourceMessages.OLDPASSWORD_NULLOREMPTY);
            }

            if (string.IsNullOrEmpty((this.Command as ChangeAdmPasswordCommand).SendNewPassword))
            {
                CheckParamWarnLog(ResourceMessages.NEWPASSWORD_NULLOREMPTY);
            }

            lock (connect)
            {
                base.Pack(connect);

                // The old password goes first and the new one second. Each write takes its key
                // from connect.EncodeKey() at the moment it is written.
                connect.WriteEncryptString((this.Command as ChangeAdmPasswordCommand).SendOldPassword, this.Command.IsOldApi, connect.EncodeKey());

                connect.WriteEncryptString((this.Command as ChangeAdmPasswordCommand).SendNewPassword, this.Command.IsOldApi, connect.EncodeKey());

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
                // No fields follow the base reply, so its result is returned unchanged.
                ret = base.UnPack(connect);
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }

    }
}
