namespace Caltetix.Dpm
{
    /// <summary>
    /// リスト要求種別
    /// </summary>
    public enum RequestType
    {
        /// <summary>
        /// 構成参照情報要求
        /// </summary>
        CO = 0,

        /// <summary>
        /// 構成管理情報要求
        /// </summary>
        CM = 1,

        /// <summary>
        /// デフォルト
        /// </summary>
        Default = 0,
    }
}
