/*
 * Renames a scenario group. The request carries the group's current id as an integer and the new
 * name as a string, and the reply holds only the base result. Pack writes those two fields between
 * the base protocol part and the end marker, under a lock on the connection. UnPack passes
 * straight through to base.UnPack, and GetJSOXEvent builds its event from the name and id on the
 * same command.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// シナリオグループ更新実行コマンドプロセッサ
    /// </summary>
    public class UpdateScenarioGroupCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="command"></param>
        public UpdateScenarioGroupCommandProcessor(UpdateScenarioGroupCommand command)
        {
            Command = command;
        }

        /// <summary>
        /// 実行コマンドをパックし送信する
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            string oldId = ((UpdateScenarioGroupCommand)Command).SendOldId;
            // Both inputs go through CheckParamWarnLog before the lock is taken, the id first and
            // then the name.
            if (string.IsNullOrEmpty(oldId))
            {
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }
            string newName = ((UpdateScenarioGroupCommand)Command).SendNewName;
            if (string.IsNullOrEmpty(newName))
            {
                CheckParamWarnLog(ResourceMessages.GROUPNAME_NULLOREMPTY);
            }

            // The order on the wire is fixed: base part, old id, new name, end marker. int.Parse
            // needs decimal text within Int32 range; for example, "7" becomes 7. The command's
            // IsOldApi flag is passed to every string write and read in these processors.
            lock (connect)
            {
                //Winlinux汎用コマンドプロトコル通信
                base.Pack(connect);

                //変更前のグループIDを送信
                connect.WriteInt(int.Parse(oldId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.OLDGROUPID), oldId));

                //変更後のグループ名を送信
                connect.WriteString(newName, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.GROUPNAME), newName));
                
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
            // JSOXLog.UpdateScenarioGroup takes the name first and the id second, the reverse of
            // the order on the wire.
            string groupid = ((UpdateScenarioGroupCommand)Command).SendOldId;
            string groupname = ((UpdateScenarioGroupCommand)Command).SendNewName;
            return JSOXLog.UpdateScenarioGroup(groupname, groupid);
        }
    }
}
