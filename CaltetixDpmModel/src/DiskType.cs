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
        /// <summary>Basic (type code 1)</summary>
        SASRAID = BASIC,
        /// <summary>Dynamic (type code 2)</summary>
        FC = DYNAMIC,
        /// <summary>GPT (type code 3)</summary>
        IDE = GPT,
        /// <summary>xfs journal (type code 4)</summary>
        FCRAID = XFSJOURNAL,
        /// <summary>Unknown (any other type code)</summary>
        SCSI = UNKNOWN
    }
}
