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
        Probe = 2,
        /// <summary>Restore</summary>
        RS = Restore,
        /// <summary>Backup</summary>
        BK = Backup,
        /// <summary>Check (Probe)</summary>
        CHK = Probe,
        /// <summary>Backup of the local disks (Backup)</summary>
        LocalDisk = Backup,
        /// <summary>Backup of the local disks (LocalDisk)</summary>
        Disk = LocalDisk,
        /// <summary>Image on the package server</summary>
        PServer = 4,
        /// <summary>One image file</summary>
        One = 5,
        /// <summary>Two image files</summary>
        Two = 6
    }
}
