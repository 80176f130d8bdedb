/*
 * Describes one backup or restore request. It holds the image file name and kind, the target disk
 * and partition as text, the maximum number of restore targets and the maximum start wait, and how
 * many image generations to keep. It also holds the verify level, a scenario mode, full-sector and
 * image-type options, and three lists of disk descriptions for the backup source and for the
 * restore source and destination. It is a plain holder: every property reads or replaces its field
 * directly with no validation, so keeping the values consistent with each other is left to the
 * caller.
 */
using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// バックアップ情報
    /// </summary>
    public class BackupInfo :
        IBackupInfo
    {
        /// <summary>
        /// バックアップ／リストア選択フラグ
        /// </summary>
        private bool selectBackupRestore;
        /// <summary>
        /// バックアップイメージ
        /// </summary>
        private ImageFileKind selectBackup;
        /// <summary>
        /// バックアップイメージファイル名
        /// </summary>
        private string imageFileName;
        /// <summary>
        /// バックアップ対象ディスク番号
        /// </summary>
        private string diskNumber;
        /// <summary>
        /// ディスク／パーティション選択フラグ
        /// </summary>
        private bool partition;
        /// <summary>
        /// バックアップ対象パーティション番号
        /// </summary>
        private string partitionNumber;
        /// <summary>
        /// リストア時の最大リストア先数
        /// </summary>
        private int targetMaxNumber;
        /// <summary>
        /// リストア開始待ち最大時間
        /// </summary>
        private int waitMaxTime;
        /// <summary>
        /// バックアップイメージ世代数
        /// </summary>
        private int storesBackupFileNumber;
        /// <summary>
        /// ベリファイオプション
        /// </summary>
        private VerifyKind verifyLevel;
        /// <summary>
        /// シナリオ種別
        /// （0：リストア,1：バックアップ，2：バックアップ（自動選択),3：機器構成情報取得）
        /// </summary>
        private int mode;
        /// <summary>
        /// コメント
        /// </summary>
        private string comment;
        /// <summary>
        /// セクタ全体のバックアップを行う
        /// </summary>
        private int fullSectorOption;
        /// <summary>
        /// バックアップ時のイメージタイプを指定
        /// </summary>
        private int imageType;
        /// <summary>
        /// バックアップ元ディスク情報
        /// </summary>
        private List<String> backupDiskInfo;
        /// <summary>
        /// リストア元ディスク情報
        /// </summary>
        private List<String> restoreDiskInfoFrom;
        /// <summary>
        /// リストア先ディスク情報
        /// </summary>
        private List<String> restoreDiskInfoTo;

        /// <summary>
        /// バックアップ情報保存インスタンスの生成
        /// </summary>
        public BackupInfo()
        {
            // Mode starts at 0, which the field comment lists as restore, and SelectBackup starts
            // as ImageFileKind.Restore, so a fresh instance describes a restore until both are
            // changed.
            mode = 0;
            // DiskNumber starts empty while PartitionNumber starts as the text "0", so the two
            // fields do not share one common unset value.
            diskNumber = string.Empty;
            waitMaxTime = 0;
            partitionNumber = "0";
            targetMaxNumber = 0;
            imageFileName = string.Empty;
            partition = false;
            selectBackupRestore = false;
            selectBackup = Caltetix.Dpm.Model.ImageFileKind.Restore;
            // Verification starts as NotVerify, and StoresBackupFileNumber, FullSectorOption and
            // ImageType all start at 0. None of these ints has a range check in this class.
            verifyLevel = Caltetix.Dpm.Model.VerifyKind.NotVerify;
            storesBackupFileNumber = 0;
            comment = string.Empty;
            fullSectorOption = 0;
            imageType = 0;
            // The three disk-info lists start empty and non-null. Their setters replace the list
            // outright and accept null.
            backupDiskInfo = new List<String>();
            restoreDiskInfoFrom = new List<String>();
            restoreDiskInfoTo = new List<String>();
        }

        /// <summary>
        /// バックアップ元ディスク情報
        /// </summary>
        public List<String> BackupDiskInfo
        {
            // The getter returns the live list, so entries added through it change this object
            // directly.
            get { return backupDiskInfo; }
            set { backupDiskInfo = value; }
        }
        /// <summary>
        /// リストア元ディスク情報
        /// </summary>
        public List<String> RestoreDiskInfoFrom
        {
            get { return restoreDiskInfoFrom; }
            set { restoreDiskInfoFrom = value; }
        }
        /// <summary>
        /// リストア先ディスク情報
        /// </summary>
        public List<String> RestoreDiskInfoTo
        {
            get { return restoreDiskInfoTo; }
            set { restoreDiskInfoTo = value; }
        }
        /// <summary>
        /// バックアップ／リストア選択フラグ
        /// </summary>
        public bool SelectBackupRestore
        {
            get { return selectBackupRestore; }
            set { selectBackupRestore = value; }
        }

        /// <summary>
        /// バックアップイメージ
        /// </summary>
        public ImageFileKind SelectBackup
        {
            get { return selectBackup; }
            set { selectBackup = value; }
        }

        /// <summary>
        /// バックアップイメージファイル名
        /// </summary>
        public string ImageFileName
        {
            get { return imageFileName; }
            set { imageFileName = value; }
        }

        /// <summary>
        /// ディスク／パーティション選択フラグ
        /// </summary>
        public bool Partition
        {
            get { return partition; }
            set { partition = value; }
        }

        /// <summary>
        /// バックアップ対象ディスク番号
        /// </summary>
        public string DiskNumber
        {
            get { return diskNumber; }
            set { diskNumber = value; }
        }

        /// <summary>
        /// バックアップ対象パーティション番号
        /// </summary>
        public string PartitionNumber
        {
            get { return partitionNumber; }
            set { partitionNumber = value; }
        }

        /// <summary>
        /// リストア時の最大リストア先数
        /// </summary>
        public int TargetMaxNumber
        {
            // TargetMaxNumber and WaitMaxTime accept any int, including zero and negative values;
            // any limit is applied by whatever reads them.
            get { return targetMaxNumber; }
            set { targetMaxNumber = value; }
        }

        /// <summary>
        /// リストア開始待ち最大時間
        /// </summary>
        public int WaitMaxTime
        {
            get { return waitMaxTime; }
            set { waitMaxTime = value; }
        }

        /// <summary>
        /// バックアップイメージ世代数
        /// </summary>
        public int StoresBackupFileNumber
        {
            get { return storesBackupFileNumber; }
            set { storesBackupFileNumber = value; }
        }

        /// <summary>
        /// ベリファイオプション
        /// </summary>
        public VerifyKind VerifyLevel
        {
            get { return verifyLevel; }
            set { verifyLevel = value; }
        }

        /// <summary>
        /// シナリオ種別
        /// </summary>
        public int Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// セクタ全体のバックアップを行う
        /// </summary>
        public int FullSectorOption
        {
            get { return fullSectorOption; }
            set { fullSectorOption = value; }
        }

        /// <summary>
        /// バックアップ時のイメージタイプを指定
        /// </summary>
        public int ImageType
        {
            get { return imageType; }
            set { imageType = value; }
        }

    }
}
