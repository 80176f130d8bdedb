/*
 * Asks whether a named scenario is in use. The only value returned to the caller is the bool from
 * base.UnPack, and no Rec property is filled. Pack checks the name, then, under a lock on the
 * connection, writes the base protocol part, the name string and the end marker.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// シナリオ使用中確認コマンドプロセッサ
    /// </summary>
    public class CheckScenarioStatusCommandProcessor : WinlinuxCommandProcessor
    {
        public CheckScenarioStatusCommandProcessor(CheckScenarioStatusCommand com)
        {
            Command = com;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            string scenarioName = ((CheckScenarioStatusCommand)Command).SendScenarioName;

            // A null or empty name is reported through CheckParamWarnLog before the connection is
            // locked.
            if (string.IsNullOrEmpty(scenarioName))
            {
                CheckParamWarnLog(ResourceMessages.SCENARIONAME_NULLOREMPTY);
            }
            lock (connect)
            {
                //Winlinux汎用コマンドプロトコル通信
                base.Pack(connect);

                //シナリオ名を送信
                connect.WriteString(scenarioName, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.SCENARIONAME), scenarioName));

                //送受信終了プロトコルデータの送信
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 実行結果をアンパックする
        /// </summary>
        /// <param name="connect"><see cref="IConnection"/></param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool result = false;
            // The lock covers the whole read, so code that locks the same connection cannot
            // consume part of this reply.
            lock (connect)
            {
                //Winlinux汎用コマンドプロトコル処理
                result = base.UnPack(connect);
            }         
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }
    }
}
