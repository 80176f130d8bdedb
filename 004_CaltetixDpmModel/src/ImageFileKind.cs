namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// バックアップ／リストアファイル種別を定義します
    /// </summary>
    public enum ImageFileKind
    {
        /// <summary>
        /// リストア
        /// </summary>
        Restore = 0,
        /// <summary>
        /// バックアップ
        /// </summary>
        Backup = 1,
        /// <summary>
        /// プローブ
        /// </summary>
        Probe = 2
    }
}
