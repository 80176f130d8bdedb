namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Update Agentログの種別を定義します。
    /// </summary>
    public enum AuLogKind
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 完了
        /// </summary>
        Completed = 2,
        /// <summary>
        /// 警告
        /// </summary>
        Warning = 4,
        /// <summary>
        /// エラー
        /// </summary>
        Error = 8,
        /// <summary>Information</summary>
        Info = 1,
        /// <summary>Completed</summary>
        StreamFinish = Completed,
        /// <summary>Warning</summary>
        StreamWarning = Warning,
        /// <summary>Error</summary>
        StreamError = Error
    }
}
