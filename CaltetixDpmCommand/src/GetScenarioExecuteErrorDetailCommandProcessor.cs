/*
 * Asks the management server for the details of an error raised while a scenario ran on one
 * client, and reads back its error code, message and detail text. The client is named by UUID and
 * MAC, and Pack writes both after the common header. UnPack reads the common reply and, when it
 * succeeds, reads the three strings into a ScenarioExecuteErrorDetail on the command.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    ///シナリオ処理エラー詳細応答を扱うディスパッチャクラス
    /// </summary>
    public class GetScenarioExecuteErrorDetailCommandProcessor : WinlinuxCommandProcessor
    {
        #region コンストラクタ
        /// <summary>
        /// シナリオ処理エラー詳細応答を引数にとるコンストラクタ
        /// </summary>
        /// <param name="getSnrExeErrDetailCommand">シナリオ処理エラー詳細応答コマンド</param>
        public GetScenarioExecuteErrorDetailCommandProcessor(GetScenarioExecuteErrorDetailCommand getSnrExeErrDetailCommand)
        {
            Command = getSnrExeErrDetailCommand;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// サーバにシナリオ処理エラー詳細取得要求を送ります。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // 入力パラメータチェック
            if (string.IsNullOrEmpty((Command as GetScenarioExecuteErrorDetailCommand).SendUuid) &&
                string.IsNullOrEmpty((Command as GetScenarioExecuteErrorDetailCommand).SendMacAddress))
            {
                // The warning is raised only when both UUID and MAC are null or empty, since
                // either one alone is enough to name the client. For example, an empty UUID with a
                // MAC set passes without a warning.
                CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
            }

            // Both strings are written even when one is empty, so the server always finds the UUID
            // and then the MAC after the header, with no operation code before them.
            lock (connect)
            {
                // 共通リクエスト送信処理
                base.Pack(connect);
                // UUID
                connect.WriteString((Command as GetScenarioExecuteErrorDetailCommand).SendUuid, this.Command.IsOldApi);
                // ログ用
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), (Command as GetScenarioExecuteErrorDetailCommand).SendUuid));
                // クライアントMAC
                connect.WriteString((Command as GetScenarioExecuteErrorDetailCommand).SendMacAddress, this.Command.IsOldApi);
                // ログ用
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), (Command as GetScenarioExecuteErrorDetailCommand).SendMacAddress));
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        ///  サーバからのシナリオ処理エラー詳細情報を受信します。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        /// <returns>処理結果</returns>
        protected override bool UnPack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool ret = false;
            lock (connect)
            {
                // 共通レスポンス受信処理
                ret = base.UnPack(connect);
                // On failure no detail object is built and RecScenarioExecuteErrorDetail is not
                // assigned.
                if (ret)
                {
                    // All three fields are read as strings, including the error code, in the order
                    // code, message, detail.
                    ScenarioExecuteErrorDetail recScenarioExecuteErrorDetail = new ScenarioExecuteErrorDetail();

                    // エラーコード
                    recScenarioExecuteErrorDetail.ErrorCode = connect.ReadString(this.Command.IsOldApi);
                    // エラーメッセージ
                    recScenarioExecuteErrorDetail.ErrorMessage = connect.ReadString(this.Command.IsOldApi);
                    // エラー詳細
                    recScenarioExecuteErrorDetail.ErrorDetail = connect.ReadString(this.Command.IsOldApi);

                    (Command as GetScenarioExecuteErrorDetailCommand).RecScenarioExecuteErrorDetail = recScenarioExecuteErrorDetail;
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // The result is the base reply check alone.
            return ret;
        }
        #endregion
    }
}
