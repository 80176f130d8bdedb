
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// シナリオステータスを定義します。
    /// </summary>
    public enum ScenarioStatus
    {
        /// <summary>
        /// DPMManager操作実行中にクライアントの状態を確認する際は、ColectAgentで取得した値(SrnStatus)を元に決定します。
        /// ですが、CollectAgentが動作していない時はこの値を設定しておき、DPMManagerが値のみ見るとします。
        /// </summary>
        NoSnrExecution = 0,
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
        PowerON = 3,
        /// <summary>
        /// 停止
        /// </summary>
        PowerOFF = 4,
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
        Error = 9,
        /// <summary>
        /// 取得に失敗
        /// </summary>
        Unknown = 0,
        /// <summary>Unknown</summary>
        NULL = Unknown,
        /// <summary>Unknown</summary>
        Undefined = Unknown
    }
}
