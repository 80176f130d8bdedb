/*
 * Asks the managed-PC agent for the remaining trial period. Pack sends only the base fields and
 * the end marker, with no payload of its own. UnPack reads the base reply and then, on success,
 * one int of remaining days into the command's RecDays. Both steps hold a lock on the connection.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 
    ///  DpmManager -> PCCommonAgent   Operation      : CheckTrialCmd
    ///     製品の試用（アセスメント）期間の確認を要求
    ///     
    ///     CheckTrialCommandProcess -> PCCommonAgent <-> CheckTrialCommandProcess
    /// 
    /// </summary>
    public class CheckTrialCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckTrialCommandProcessor(CheckTrialCommand command)
            : base()
        {
            this.Command = command;
        }

        /// <summary>
        /// コマンドデータ送信
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (connect)
            {
                // The request carries nothing beyond what the base class writes.
                base.Pack(connect);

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
                // The days field is read only when the base reply reports success. On failure,
                // RecDays keeps the value it had before and nothing more is read.
                if (ret)
                {

                    (this.Command as CheckTrialCommand).RecDays = connect.ReadInt();
                    // The remaining days are logged at Info level, while entry and exit are logged
                    // only at Debug.
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.TRIALREMAINDAYS), (this.Command as CheckTrialCommand).RecDays));

                }

            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }

    }

}
