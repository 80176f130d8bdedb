using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ディスク一覧情報インターフェイスを定義します。
    /// </summary>
    public interface IDiskInfo
    {
        /// <summary>
        /// ディスク番号の取得または設定
        /// </summary>
        int DiskNumber { get; set; }
        /// <summary>
        /// パーティション一覧の取得または設定
        /// </summary>
        IList<IPartitionInfo> PartInfoList { get; set; }
        /// <summary>
        /// ディスクタイプを取得または設定
        /// </summary>
        DiskType DiskType { get; set; }
        /// <summary>
        /// ディスク状態の取得または設定
        /// </summary>
        bool DiskStatus { get; set; }
        /// <summary>
        /// ディスク容量
        /// </summary>
        String DiskSize { get; set; }
        /// <summary>
        /// ディスク属性
        /// </summary>
        String DiskAttribute { get; set; }
        /// <summary>
        /// ディスク位置
        /// </summary>
        String DiskLocation { get; set; }
    }
}
