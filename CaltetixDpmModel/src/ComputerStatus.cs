
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// コンピュータステータスを定義します。
    /// </summary>
    public enum ComputerStatus
    {
        /// <summary>
        /// 未接続
        /// </summary>
        ComNew = -1,
        /// <summary>
        /// 取得失敗
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 実行中
        /// </summary>
        Execution = 1,
        /// <summary>
        /// 中断
        /// </summary>
        Stop = 2,
        /// <summary>
        /// 起動
        /// </summary>
        Boot = 3,
        /// <summary>
        /// 停止
        /// </summary>
        ShutDown = 4,
        /// <summary>
        /// 停止（ハイバネーション）
        /// </summary>
        PowerUnknown = 5,
        /// <summary>
        /// WOLエラー
        /// </summary>
        WOLError = 8,
        /// <summary>
        /// エラー
        /// </summary>
        SnrError = 9,
        /// <summary>Not registered (ComNew)</summary>
        UnRegistered = ComNew,
        /// <summary>Applying (Execution)</summary>
        Applying = Execution,
        /// <summary>Error (SnrError)</summary>
        Error = SnrError,
        /// <summary>Scenario/automatic-update error (SnrError)</summary>
        SnrAuError = SnrError,
        /// <summary>Interrupt (Stop)</summary>
        Interrupt = Stop,
        /// <summary>Interrupted (Stop)</summary>
        Interrupted = Stop,
        /// <summary>Time-out</summary>
        Timeout = 10
    }
}
