namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ディスク属性を定義します
    /// </summary>
    public enum DiskType
    {
        /// <summary>
        /// 未定義
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// ベーシック
        /// </summary>
        BASIC = 1,
        /// <summary>
        /// ダイナミック
        /// </summary>
        DYNAMIC = 2,
        /// <summary>
        /// GPT
        /// </summary>
        GPT = 3,
        /// <summary>
        /// xfs journal
        /// </summary>
        XFSJOURNAL = 4,
        /// <summary>
        /// lvm PO
        /// </summary>
        LINUX_LVM1 = 5,
        /// <summary>
        /// lvm LV
        /// </summary>
        LINUX_LVM2 = 6,
        /// <summary>Basic</summary>
        Basic = BASIC,
        /// <summary>Dynamic</summary>
        Dynamic = DYNAMIC,
        /// <summary>xfs journal</summary>
        XFSJournal = XFSJOURNAL,
        /// <summary>SAS RAID</summary>
        SASRAID = 7,
        /// <summary>FC</summary>
        FC = 8,
        /// <summary>IDE</summary>
        IDE = 9,
        /// <summary>FC RAID</summary>
        FCRAID = 10,
        /// <summary>SCSI</summary>
        SCSI = 11
    }
}
