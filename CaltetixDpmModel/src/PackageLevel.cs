namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// パッケージ適用の重要度を定義します。
    /// </summary>
    public enum PackageLevel
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 参考
        /// </summary>
        Low = 1,
        /// <summary>
        /// 推奨
        /// </summary>
        Normal = 2,
        /// <summary>
        /// 重要
        /// </summary>
        High = 3,
        /// <summary>
        /// 最重要
        /// </summary>
        Highest = 4,
        /// <summary>None (Unknown)</summary>
        None = Unknown,
        /// <summary>Low</summary>
        LOW = Low
    }
}
