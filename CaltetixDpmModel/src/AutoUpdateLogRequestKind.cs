namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Autoupdateログ取得時のリクエスト種別
    /// </summary>
    public enum AutoUpdateLogRequestKind
    {
        /// <summary>前のページ</summary>
        PRE_PAGE = 0,
        /// <summary>次のページ</summary>
        NEXT_PAGE = 1,
        /// <summary>検索アイコン</summary>
        SEARCH_PAGE = 2,
        /// <summary>ページ変更</summary>
        CHANGE_PAGE = 3,
        ///<summary>Csv出力</summary>
        EXPORT = 5,
        /// <summary> 先頭ページ </summary>
        FIRST_PAGE = 0,
        /// <summary>All</summary>
        ALL = 4,
        /// <summary>Change page</summary>
        ChangePage = CHANGE_PAGE,
        /// <summary>Export</summary>
        Export = EXPORT,
        /// <summary>None</summary>
        None = 6
    }
}
