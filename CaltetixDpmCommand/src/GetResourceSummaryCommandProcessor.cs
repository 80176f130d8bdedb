/*
 * Requests a summary of resource counts from the management server and reads ten counters into a
 * SummaryCount on the command. The request is only the common header. Once the base class accepts
 * the reply, its body is ten ints read in a fixed order.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    ///リソースサマリ取得コマンドを扱うディスパッチャクラス
    /// </summary>
    public class GetResourceSummaryCommandProcessor : WinlinuxCommandProcessor
    {
        #region コンストラクタ
        /// <summary>
        /// リソースサマリ取得コマンドを引数にとるコンストラクタ
        /// </summary>
        /// <param name="command">リソースサマリ取得コマンド</param>
        public GetResourceSummaryCommandProcessor(GetResourceSummaryCommand command)
        {
            Command = command;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// リソースサマリ取得要求を送信します。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (connect)
            {
                // 共通リクエスト送信処理
                base.Pack(connect);
                // No fields follow the common header.
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        ///  リソースサマリ取得応答を受信します。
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
                // On failure no counters are read and RecSummaryCount is not assigned.
                if (ret)
                {
                    SummaryCount summaryCount = new SummaryCount();
                    // The ten counters arrive in this order: computers, scenarios, images,
                    // executing computers, error computers, interrupted computers, then package,
                    // backup, hardware and OS image counts. Nothing labels the values, so this
                    // order must match the reply exactly.
                    summaryCount.ComputerCount = connect.ReadPositiveInt();
                    summaryCount.ScenarioCount = connect.ReadPositiveInt();
                    summaryCount.ImageCount = connect.ReadPositiveInt();
                    summaryCount.ExecutingComputerCount = connect.ReadPositiveInt();
                    summaryCount.ErrorComputerCount = connect.ReadPositiveInt();
                    summaryCount.InterruptComputerCount = connect.ReadPositiveInt();
                    summaryCount.PackageImageCount = connect.ReadPositiveInt();
                    summaryCount.BackupImageCount = connect.ReadPositiveInt();
                    summaryCount.HWImageCount = connect.ReadPositiveInt();
                    // The summary is assigned to the command only after all ten counters have been
                    // read.
                    summaryCount.OSImageCount = connect.ReadPositiveInt();
                    (Command as GetResourceSummaryCommand).RecSummaryCount = summaryCount;
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }
        #endregion
    }
}
