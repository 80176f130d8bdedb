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
        WOL = 4
    }
}
