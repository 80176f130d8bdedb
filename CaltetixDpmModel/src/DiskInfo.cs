/*
 * Describes one disk of a computer: its number, type, size, whether it is supported, attribute and
 * location text, and the partitions on it. The object only stores values. Nothing here ties each
 * partition's DiskNum to this disk's DiskNumber, so the code filling the list keeps the two in
 * step.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ディスク情報
    /// </summary>
    public class DiskInfo :
        IDiskInfo
    {
        /// <summary>
        /// ディスク番号
        /// </summary>
        private int diskNum;
        /// <summary>
        /// パーティション情報リスト
        /// </summary>
        private IList<IPartitionInfo> partInfoList;
        /// <summary>
        /// ディスクタイプ
        /// </summary>
        private DiskType diskType;
        /// <summary>
        /// ディスクサイズ（最小単位は 1 セクタ=ベーシックの場合は 512 バイト。
        /// </summary>
        private string diskSize;
        /// <summary>
        /// サポート状況
        /// </summary>
        private bool diskStatus;
        /// <summary>
        /// ハードディスク属性情報
        /// </summary>
        private string diskAttribute;
        /// <summary>
        /// ハードディスク位置情報
        /// </summary>
        private string diskLocation;

        /// <summary>
        /// ディスク情報保存インスタンスの生成
        /// </summary>
        public DiskInfo()
        {
            diskNum = 0;
            partInfoList = new List<IPartitionInfo>();
            diskType = DiskType.BASIC;
            // Size is stored as the text "0" rather than a number, so callers must parse it.
            diskSize = "0";
            // A new disk counts as supported (true) until a caller sets DiskStatus.
            diskStatus = true;
            diskAttribute = string.Empty;
            diskLocation = string.Empty;
        }

        /// <summary>
        /// ディスク番号プロパティ
        /// </summary>
        public int DiskNumber
        {
            // The property is named DiskNumber but its field is diskNum; both refer to the same
            // value.
            get { return diskNum; }
            set { diskNum = value; }
        }

        /// <summary>
        /// パーティション情報リストプロパティ
        /// </summary>
        public IList<IPartitionInfo> PartInfoList
        {
            // This returns the live list, so partitions added through it belong to this object.
            // The setter replaces the list and accepts null.
            get { return partInfoList; }
            set { partInfoList = value; }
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
        /// ディスクサイズプロパティ
        /// </summary>
        public string DiskSize
        {
            get { return diskSize; }
            set { diskSize = value; }
        }
        /// <summary>
        /// サポート状況プロパティ
        /// </summary>
        public bool DiskStatus
        {
            get { return diskStatus; }
            set { diskStatus = value; }
        }
        /// <summary>
        /// ハードディスク属性情報プロパティ
        /// </summary>
        public string DiskAttribute
        {
            get { return diskAttribute; }
            set { diskAttribute = value; }
        }
        /// <summary>
        /// ディスクの位置情報プロパティ
        /// </summary>
        public string DiskLocation
        {
            get { return diskLocation; }
            set { diskLocation = value; }
        }
    }
}
