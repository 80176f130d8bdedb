/*
 * Requests the OS list and stores it as an OsType array on GetOSCommand.RecOSInfo. Pack sends the
 * base part, an option integer that is always 0, and the end serial. UnPack reads a count, then an
 * OSID string and an OSName string for each entry, logging each OSID as it arrives. The whole
 * exchange runs under a lock on the connection.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>OS情報獲得処理プロトコル</summary>
    public class GetOSCommandProcessor : WinlinuxCommandProcessor
    {
        public GetOSCommandProcessor(GetOSCommand command)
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

            // The lock keeps the three writes together for any other code that locks the same
            // connection object.
            lock (connect)
            {
                // プロトコルをパックする
                base.Pack(connect);

                // OSのオプションを格納する
                connect.WriteInt(0);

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

                // On failure, nothing after the base part is read and RecOSInfo is left as it was.
                if (res == true)
                {
                    // バージョン一覧の数を取得
                    var ilistlength = connect.ReadPositiveInt();

                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.ILISTLENGTH), ilistlength));

                    // OS情報をアンパックする
                    var osInfo = new OsType[ilistlength];
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));
                    // With a count of 2, the loop reads OSID, OSName, OSID, OSName into indexes 0
                    // and 1, and a count of 0 stores an empty array. Only the OSID is logged,
                    // after it is read and before the name is read.
                    for (var i = 0; i < ilistlength; i++)
                    {
                        var os = new OsType();

                        // OSIDをアンパックする
                        os.OSID = connect.ReadString(this.Command.IsOldApi);

                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.OSID), os.OSID));

                        // OS名称をアンパックする
                        os.OSName = connect.ReadString(this.Command.IsOldApi);

                        osInfo[i] = os;
                    }
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));

                    // アンパックしてきたものを格納させる
                    (Command as GetOSCommand).RecOSInfo = osInfo;
                }

            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return res;
        }
    }
}
