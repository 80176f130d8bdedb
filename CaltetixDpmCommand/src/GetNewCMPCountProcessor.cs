/*
 * Asks the server how many computers have new files and stores that one integer on
 * GetNewCMPCountCommand.RecNewCMPCount. The request is only the base part and the end serial. The
 * reply adds a single integer after the base part, read with ReadInt rather than the
 * ReadPositiveInt used for counts elsewhere. The read happens under a lock on the connection.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>新着ファイルコンピュータ件数獲得プロトコル</summary>
    public class GetNewCMPCountProcessor : WinlinuxCommandProcessor
    {
        public GetNewCMPCountProcessor(GetNewCMPCountCommand command)
        {
            Command = command;
        }

        /// <summary>
        /// データをパックする
        /// </summary>
        /// <param name="connect">コネクション</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (connect)
            {
                // プロトコルをパックする
                base.Pack(connect);

                // 送信終了を示すシリアルをパックする
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// データをアンパックする
        /// </summary>
        /// <param name="connect">コネクション</param>
        /// <returns>アンパックの結果 成功ならtrue、失敗ならfalse</returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            var res = false;

            lock (connect)
            {
                // プロトコルをアンパックする
                res = base.UnPack(connect);

                // If base.UnPack fails, the count is not read and RecNewCMPCount keeps its
                // previous value.
                if (res == true)
                {
                    // The receive begin and end trace lines bracket the single read, so a begin
                    // without an end in the log points at that read.
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));

                    // 新着ファイルコンピュータ件数を取得
                    var newCMPCount = connect.ReadInt();

                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));

                    (Command as GetNewCMPCountCommand).RecNewCMPCount = newCMPCount;

                }

            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return res;
        }
    }
}
