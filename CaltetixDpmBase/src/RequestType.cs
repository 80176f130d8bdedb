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

        /// <summary>
        /// Web console request (recorded for each web console session)
        /// </summary>
        WebInteractive = 2,

        /// <summary>
        /// Library API request (recorded for each LibAPI handler request)
        /// </summary>
        LibrayApi = 3,
    }
}
