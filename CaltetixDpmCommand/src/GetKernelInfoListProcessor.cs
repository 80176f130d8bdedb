/*
 * Requests the kernel list and rebuilds it on GetKernelInfoListCommand. The request has no fields
 * beyond the base part and the end serial. The reply is a count followed by that many kernel
 * records. Each record is an architecture string and a kernel ID string (the two parts KernelInfo is
 * built from), then its own count of display-name strings.
 * All of it is read in that nested order under a lock on the connection.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>カーネル情報獲得処理プロトコル</summary>
    public class GetKernelInfoListProcessor : WinlinuxCommandProcessor
    {
        public GetKernelInfoListProcessor(GetKernelInfoListCommand command)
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

                // When the base unpack fails, nothing more is read and RecKernelInfoList keeps
                // whatever value it had before.
                if (res == true)
                {
                    // カーネルリストの数を読み出す
                    var kernelInfoListCnt = connect.ReadPositiveInt();

                    // カーネルリストを初期化
                    (Command as GetKernelInfoListCommand).RecKernelInfoList = new List<IKernelInfo>();
                    // Example: with a count of 2, where the first kernel lists 3 display names,
                    // the reads are ID, name, 3, three strings, then the second kernel's ID, name
                    // and count. A count of 0 leaves a new empty list.
                    for (var i = 0; i < kernelInfoListCnt; i++)
                    {
                        // カーネルIDを取得
                        var kernelId = connect.ReadString(this.Command.IsOldApi);

                        // カーネル名を取得
                        var kernelName = connect.ReadString(this.Command.IsOldApi);

                        // KernelInfoを作成
                        var kernelInfo = new KernelInfo(kernelId, kernelName);

                        // 表示リストを作成
                        var dispevasnum = connect.ReadPositiveInt();

                        // Display names are added to the KernelInfo in the order received, before
                        // the kernel is added to the list.
                        for (var j = 0; j < dispevasnum; j++)
                        {
                            // 表示リストを取得
                            kernelInfo.DispNames.Add(connect.ReadString(this.Command.IsOldApi));
                        }

                        (Command as GetKernelInfoListCommand).RecKernelInfoList.Add(kernelInfo);

                    }

                }

            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return res;
        }
    }
}
