/*
 * Fetches the detailed execution result of one package. Pack writes the action type and the
 * package index from GetPackageExecuteResultDetailCommand, logging each, then the end serial.
 * UnPack reads one large UTF-8 string after the base part and wraps it in a PackageExecuteResult
 * stored as RecPakcages. Enter and leave traces here use the Debug level, while the sent field
 * values are logged at Info.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// パッケージ実行結果詳細情報取得処理プロトコル
    /// </summary>
    public class GetPackageExecuteResultDetailCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="command"></param>
        public GetPackageExecuteResultDetailCommandProcessor(GetPackageExecuteResultDetailCommand command)
        {
            Command = command;
        }

        /// <summary>
        /// 送信データパック
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            // 開始
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // connectオプジェクトの排他制御
            lock (connect)
            {
                // プロトコルをパックする
                base.Pack(connect);

                // 実施種別
                connect.WriteInt((Command as GetPackageExecuteResultDetailCommand).SendActionType);
                // The action type and the index go out as two untagged integers in this order, so
                // swapping the two writes swaps their meaning in the request.
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.ACTIONTYPE), (Command as GetPackageExecuteResultDetailCommand).SendActionType.ToString()));

                // パッケージ番号
                connect.WriteInt((Command as GetPackageExecuteResultDetailCommand).SendIndexNo);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGEINDEX), (Command as GetPackageExecuteResultDetailCommand).SendIndexNo.ToString()));

                // 送信終了を示すシリアルをパックする
                connect.WriteSerialEnd();

            }

            // 終了
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 受信データアンパック
        /// </summary>
        /// <param name="connect"></param>
        /// <returns></returns>
        protected override bool UnPack(IConnection connect)
        {
            // 開始
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            var res = false;

            lock (connect)
            {
                // プロトコルをアンパックする
                res = base.UnPack(connect);

                // Only ResultDetail is filled in, and the other PackageExecuteResult properties
                // keep what the constructor gives them. On base failure RecPakcages is not
                // assigned.
                if (res == true)
                {
                    var pakcageDetailInfo = new PackageExecuteResult();

                    // 実行結果
                    pakcageDetailInfo.ResultDetail = connect.ReadUTF8BigString(this.Command.IsOldApi);

                    // パッケージ情報取得結果を格納する
                    (Command as GetPackageExecuteResultDetailCommand).RecPakcages = pakcageDetailInfo;
                }

            }

            // 終了
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // res reflects only base.UnPack; the string read does not change it.
            return res;
        }
    }
}
