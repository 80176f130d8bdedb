using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>バックアップ情報を定義します。</summary>
    public interface IBackupInfo
    {

        /// <summary>ディスクサイズ取得を取得または設定します。</summary>
        String DiskNumber { get; set; }
        /// <summary>バックアップ情報を取得または設定します。</summary>
        List<string> BackupDiskInfo { get; set; }
        /// <summary>リストア情報を取得または設定します。</summary>
        List<string> RestoreDiskInfoFrom { get; set; }
        /// <summary>リストア情報Toを取得または設定します。</summary>        
        List<string> RestoreDiskInfoTo { get; set; }
        /// <summary>イメージファイル名を取得または設定します。</summary>
        String ImageFileName { get; set; }
        /// <summary>モードを取得または設定します。</summary>
        Int32 Mode { get; set; }
        /// <summary>パーティションを判定を取得または設定します。</summary>
        Boolean Partition { get; set; }
        /// <summary>パーティションナンバーを取得または設定します。</summary>        
        String PartitionNumber { get; set; }
        /// <summary>バックアップの選択を取得または設定します。</summary>
        ImageFileKind SelectBackup { get; set; }
        /// <summary>復元の選択を取得または設定します。</summary>
        Boolean SelectBackupRestore { get; set; }
        /// <summary>ストレージとファイル番号情報を取得または設定します。</summary>
        Int32 StoresBackupFileNumber { get; set; }
        ///<summary>最大の合計を取得または設定します。</summary>
        Int32 TargetMaxNumber { get; set; }
        /// <summary>検証レベルを取得または設定します。</summary>
        VerifyKind VerifyLevel { get; set; }
        ///<summary>リクエストの最大数を取得または設定します。</summary>        
        Int32 WaitMaxTime { get; set; }

        /// <summary>コメントを取得または設定する</summary>
        String  Comment{ get; set; }

        /// <summary>
        /// 全セクタオプション指定情報を取得または設定する。
        /// </summary>
        Int32  FullSectorOption{ get; set; }

        /// <summary>
        /// イメージタイプを取得または設定する。
        /// </summary>
        Int32  ImageType { get; set; }

    }
}
