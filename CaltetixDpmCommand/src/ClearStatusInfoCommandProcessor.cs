/*
 * Asks the managed-PC agent to clear recorded distribution and restore status, and records the
 * request as an audit event. Pack sends four flags after the base fields. UnPack only reads the
 * base reply. GetJSOXEvent passes the same four flags to the audit log, so the audit entry matches
 * what was sent.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 
    ///  DpmManager -> PCCommonAgent              Operation   : + ClearStatusInfo       
    ///     分発・復元状況のクリア
    ///     
    ///     ClearStatusInfoCommandProcess -> PCCommonAgent <-> ClearStatusInfoCommandProcess
    /// 
    /// </summary>
    public class ClearStatusInfoCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClearStatusInfoCommandProcessor(ClearStatusInfoCommand clearstatusinfo) : base()
        {
            this.Command = clearstatusinfo;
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
                base.Pack(connect);

                // The four flags go out in a fixed order: normal finish, scenario error, stop,
                // Wake-on-LAN error. GetJSOXEvent passes them in this same order.
                connect.WriteBoolean((this.Command as ClearStatusInfoCommand).SendFinish); // 分配正常終了確認フラグ

                connect.WriteBoolean((this.Command as ClearStatusInfoCommand).SendScenarioError); // シナリオエラーフラグ

                connect.WriteBoolean((this.Command as ClearStatusInfoCommand).SendStop); // 中止フラグ

                connect.WriteBoolean((this.Command as ClearStatusInfoCommand).SendWakeOnLanError); // WakeOnLanエラー確認フラグ

                // The payload is closed after the fourth flag.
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
                // The reply carries no command-specific fields, so the base result is returned.
                ret = base.UnPack(connect);
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // Builds the audit event from the four flag values as they stand on the command.
            return JSOXLog.ClearStatusInfo((this.Command as ClearStatusInfoCommand).SendFinish, (this.Command as ClearStatusInfoCommand).SendScenarioError, (this.Command as ClearStatusInfoCommand).SendStop, (this.Command as ClearStatusInfoCommand).SendWakeOnLanError);
        }

    }
}
