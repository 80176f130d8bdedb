/*
 * Describes one partition: its number, the number of the disk holding it, the disk type, the file
 * system name, the size, a hidden flag, the partition type and a support status code. It is a
 * plain holder, and instances fit the IPartitionInfo list kept by DiskInfo. Nothing here checks
 * that DiskNum or DiskType match the disk whose list holds it.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// パーティション情報
    /// </summary>
    public class PartitionInfo : IPartitionInfo
    {
        /// <summary>
        /// パーティション番号
        /// </summary>
        private int partNum;
        /// <summary>
        /// このパーティションが存在するディスク番号
        /// </summary>
        private int diskNum;
        /// <summary>
        /// ディスクタイプ
        /// </summary>
        private DiskType diskType;

        /// <summary>
        /// 物理ディスクに属するパーティションのファイルシステム
        /// NTFS, FAT16, FAT32, UNKNOWN(ファイルシステムなし)
        /// </summary>
        private string partFileSystem;
        /// <summary>
        /// パーティションサイズ（最小単位は 1 セクタ=ベーシックの場合は512バイト、ダイナミックの場合は1バイト）
        /// </summary>
        private string partSize;
        /// <summary>
        /// IP非表示状態
        /// </summary>
        private bool hideFlag;
        /// <summary>
        /// パーティション種別
        /// default PartType.PRIMARY
        /// </summary>
        private PartType partType;
        /// <summary>
        /// サポート状態 C=対応 E=拡張(ダイナミックディスク内に存在している状態で対応OS以外の場合はE)
        /// </summary>
        private string partStatus;

        /// <summary>
        /// パーティション情報保存インスタンスの生成
        /// </summary>
        public PartitionInfo()
        {
            partNum = 0;
            diskNum = 0;
            // A new partition starts on a basic disk as a primary partition, not hidden, numbered
            // 0 on disk 0.
            diskType = DiskType.BASIC;
            // The file system and status start as empty strings rather than null. Neither is
            // checked against the names or codes listed in the field comments.
            partFileSystem = string.Empty;
            // Size is text, starting as "0". Because the unit differs between basic and dynamic
            // disks, reading it correctly also needs DiskType.
            partSize = "0";
            hideFlag = false;
            partType = PartType.PRIMARY;
            partStatus = string.Empty;
        }

        /// <summary>
        /// パーティション番号プロパティ
        /// </summary>
        public int PartNum
        {
            get { return partNum; }
            set { partNum = value; }
        }
        /// <summary>
        /// このパーティションが存在するディスク番号プロパティ
        /// </summary>
        public int DiskNum
        {
            // This should match the DiskNumber of the DiskInfo whose list holds this partition;
            // keeping the two equal is up to the code that builds them.
            get { return diskNum; }
            set { diskNum = value; }
        }
        /// <summary>
        /// ディスクタイププロパティ
        /// </summary>
        public DiskType DiskType
        {
            get { return diskType; }
            set { diskType = value; }
        }

        /// <summary>
        /// 物理ディスクに属するパーティションのファイルシステムプロパティ
        /// NTFS, FAT16, FAT32, UNKNOWN(ファイルシステムなし)
        /// </summary>
        public string PartFileSystem
        {
            get { return partFileSystem; }
            set { partFileSystem = value; }
        }
        /// <summary>
        /// パーティションサイズプロパティ
        /// </summary>
        public string PartSize
        {
            get { return partSize; }
            set { partSize = value; }
        }

        /// <summary>
        /// パーティション種別プロパティ
        /// </summary>
        public PartType PartType
        {
            get { return partType; }
            set { partType = value; }
        }
        /// <summary>
        /// IP非表示状態プロパティ
        /// </summary>
        public bool HideFlag
        {
            // The setter only stores the flag, which starts false.
            get { return hideFlag; }
            set { hideFlag = value; }
        }

        /// <summary>
        /// サポート状態プロパティ
        /// </summary>
        public string PartStatus
        {
            get { return partStatus; }
            set { partStatus = value; }
        }
    }
}
