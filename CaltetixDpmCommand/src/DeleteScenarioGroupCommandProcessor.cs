/*
 * Sends a request to delete one scenario group and returns whether the reply reports success. Pack
 * writes the shared protocol part through the base class, then the group id as an integer, then
 * the end marker, all under a lock on the connection. UnPack reads only the base reply.
 * GetJSOXEvent builds its event from the same SendGroupId string.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// シナリオグループ削除実行コマンドプロセッサ
    /// </summary>
    public class DeleteScenarioGroupCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="deletegroup"></param>
        public DeleteScenarioGroupCommandProcessor(DeleteScenarioGroupCommand deletegroup)
        {
            Command = deletegroup;
        }

        /// <summary>
        /// 実行コマンドをパックし送信する
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            string GroupId = ((DeleteScenarioGroupCommand)Command).SendGroupId;

            // A null or empty id is reported through CheckParamWarnLog before anything is written
            // to the connection.
            if (string.IsNullOrEmpty(GroupId))
            {
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }

            // Locking the connection keeps the base part, the group id and the end marker
            // together, so code that locks the same connection cannot write between them.
            // int.Parse needs decimal text within Int32 range; for example, "12" is sent as 12.
            lock (connect)
            {
                //Winlinux汎用コマンドプロトコル通信
                base.Pack(connect);

                //GroupIDを送信
                connect.WriteInt(int.Parse(GroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), GroupId));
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
            // result stays false unless base.UnPack returns true, and this command reads no
            // further reply data.
            bool result = false;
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
            // The event takes the id as the original string, not the parsed integer.
            return JSOXLog.DeleteScenarioGroup(((DeleteScenarioGroupCommand)Command).SendGroupId);
        }
    }
}
