/*
 * Moves a list of scenarios, given by name, from a source group to a destination group. Pack
 * checks the inputs, then, under a lock on the connection, writes the base protocol part, the
 * destination id, the source id, the number of names and each name, and ends with the end marker.
 * The count tells the reader how many strings follow. UnPack returns only the base result.
 * GetJSOXEvent records both ids and the name list exactly as they were sent.
 */
using System;
using System.Linq;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 管理対象シナリオ一覧で指定した管理対象シナリオを新規グループへ移動する実行コマンドプロセッサです。
    /// </summary>
    public class MoveScenarioCommandProcessor : WinlinuxCommandProcessor
    {
        public MoveScenarioCommandProcessor(MoveScenarioCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// 実行コマンドをパックし送信する
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            var scenarioNames = ((MoveScenarioCommand)Command).SendScenarioNameList;
            // A null or empty name list and a null or empty destination or source id are each reported
            // through CheckParamWarnLog before the connection is locked.
            if (scenarioNames == null || scenarioNames.Count < 1)
            {
                CheckParamWarnLog(ResourceMessages.LIST_ICOMPUTERINFO_NULL);
            }
            var destGroupId = ((MoveScenarioCommand)Command).SendDestGroupId;
            var sourGroupId = ((MoveScenarioCommand)Command).SendSourGroupId;
            if (string.IsNullOrEmpty(destGroupId) || string.IsNullOrEmpty(sourGroupId))
            {
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }

            // The destination id comes before the source id on the wire. Both pass through
            // int.Parse, so each must be decimal text; for example, "3" and "5" are sent as 3 and
            // 5.
            lock (connect)
            {
                //Winlinux汎用コマンドプロトコル通信
                base.Pack(connect);

                //送信開始
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDBEGIN));

                //送信先GroupIDを送信
                connect.WriteInt(int.Parse(destGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.GROUPID), destGroupId));
                //送信元GroupIDを送信
                connect.WriteInt(int.Parse(sourGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.GROUPID), sourGroupId));

                //シナリオ件数
                var scenarioNameCount = scenarioNames.Count;
                // The count written here must equal the number of names that follow. With two
                // names, 2 is written and the loop then writes exactly two strings, in list order.
                connect.WriteInt(scenarioNameCount);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.SCENARIOCOUNT), scenarioNameCount));
                for (var i = 0; i < scenarioNameCount; i++)
                {
                    //シナリオ名
                    connect.WriteString(scenarioNames[i], this.Command.IsOldApi);
                }
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDEND));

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

        /// <summary>
        /// Gets JSOXEvent
        /// </summary>
        protected override JSOXEvent GetJSOXEvent()
        {
            // The arguments are destination, source, then names, the same order as the request.
            return JSOXLog.MoveScenario(((MoveScenarioCommand)Command).SendDestGroupId,
                   ((MoveScenarioCommand)Command).SendSourGroupId, 
                   ((MoveScenarioCommand)Command).SendScenarioNameList);
        }
    }
}
