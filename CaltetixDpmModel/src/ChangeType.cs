namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 取 (廃止)
    /// </summary>
    public enum ChangeType
    {
        /// <summary>
        /// バージョンアップ
        /// </summary>
        VersionUp = 1,
        /// <summary>
        /// 新規作成
        /// </summary>
        NewCreate = 2,
        /// <summary>
        /// 上書き
        /// </summary>
        OverWrite = 3,
        /// <summary>
        /// 削除
        /// </summary>
        Delete = 4,
        /// <summary>None</summary>
        NONE = 0
    }
}
