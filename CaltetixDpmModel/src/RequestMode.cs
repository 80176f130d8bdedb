namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// リクエストモードを定義します。
    /// </summary>
    public enum RequestMode
    {
        /// <summary>
        /// PVM
        /// </summary>
        PVM = 0,
        /// <summary>
        /// コマンドライン
        /// </summary>
        CommandLine = 1,
        /// <summary>
        /// WebConsole
        /// </summary>
        WebConsole = 2,
        /// <summary>Replace</summary>
        Replace = 3,
        /// <summary>Normal</summary>
        Normal = 4
    }
}
