namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 指定領域作成機能のパーディション配置種別を定義します。
    /// </summary>
    public enum PartitionLocation
    {
        /// <summary>
        /// 規定値を使用
        /// </summary>
        DEFAULT = 0,
        /// <summary>
        /// 指定
        /// </summary>
        SPECIFY =1,
        /// <summary>
        /// 古い設定を使用
        /// </summary>
        OLD = 2,
        /// <summary>At the back</summary>
        OPTION_BACK = 3
    }
}
