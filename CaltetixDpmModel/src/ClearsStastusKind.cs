namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ステータスクリア対象
    /// </summary>
    public enum ClearsStastusKind
    {
        /// <summary>
        /// 該当なし
        /// </summary>
        None = 0,

        /// <summary>
        /// 初期化失敗を指定
        /// </summary>
        INIT = 1,

        /// <summary>
        /// エラーを指定
        /// </summary>
        ERR = 2,

        /// <summary>
        /// 中断を指定
        /// </summary>
        STOP = 3,
        /// <summary>
        /// WOLエラー
        /// </summary>
        WOL = 4,
        /// <summary>None</summary>
        snrAuStatus = None,
        /// <summary>None</summary>
        CleanStatusBase = None,
        /// <summary>Error (ERR)</summary>
        Error = ERR,
        /// <summary>Scenario error (ERR)</summary>
        SnrError = ERR,
        /// <summary>Scenario error (ERR)</summary>
        CleanStatusScenarioError = ERR,
        /// <summary>Interrupt (STOP)</summary>
        Interrupt = STOP,
        /// <summary>Interrupt (STOP)</summary>
        CleanStatusInterrup = STOP,
        /// <summary>System error (INIT)</summary>
        SysError = INIT,
        /// <summary>Critical error (INIT)</summary>
        CleanStatusCriticalError = INIT,
        /// <summary>Result</summary>
        Result = 5,
        /// <summary>Automatic-update error</summary>
        AuError = 6
    }
}
