/*
 * Holds the data that describes deployable images and the input for building new ones. ImageInfo
 * wraps an image's name, description and creation time together with both a backup image record
 * and a package image record, and ImageType plus BackupImageType record which kind of image it is.
 * CreatePackageImageInfo gathers what is needed to build a package from the file and registry
 * entries held in PkgFileInfo and PkgRegInfo. CreateLinuxOSInfo and CreateLinuxInstallParaInfo,
 * together with the base, boot loader, disk, partition and authorization classes it composes,
 * carry the Linux automated install settings. Every constructor fills in defaults, so newly built
 * objects are ready for editing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Both sub-records are created in the constructor whatever ImageType says, so BackupImage and
    /// PackageImage are non-null on a new instance. Nothing ties their content to ImageType, and
    /// assigning null through a setter removes the non-null guarantee.
    /// </summary>
    public class  ImageInfo : IImageInfo
    {
        /// <summary>
        /// イメージ名
        /// </summary>
        private string name;
        /// <summary>
        /// 説明
        /// </summary>
        private string description;
        /// <summary>
        /// イメージの作成時間
        /// </summary>
        private string createDateTime;
        /// <summary>
        /// パッケージタイプ
        /// </summary>
        private ImageKind imageType;
        /// <summary>
        /// OSイメージ情報
        /// </summary>
        private BackupImageInfo backupImage;
        /// <summary>
        /// パッケージイメージ情報
        /// </summary>
        private PackageImageInfo packageImage;
        /// <summary>
        /// OSイメージのタイプ
        /// </summary>
        private int backupImageType;

        /// <summary>
        /// Name, description and creation time are all plain strings, and the creation time is
        /// neither parsed nor validated.
        /// </summary>
        public string Name
        {
            set
            {
                name = value;
            }
            get
            {
                return name;

            }
        }
        /// <summary>
        /// Accepts null through the setter even though the constructor starts the value empty.
        /// </summary>
        public string Description
        {
            set
            {
                description = value;
            }
            get
            {
                return description;
            }
        }
        public string CreateDateTime
        {
            set
            {
                createDateTime = value;
            }
            get
            {
                return createDateTime;
            }
        }
        /// <summary>
        /// Only this property records whether the image is a package or a backup image. It starts
        /// as Package, so code that fills BackupImage must also set it, or the image will still
        /// read as a package.
        /// </summary>
        public ImageKind ImageType
        {
            set
            {
                imageType = value;
            }
            get
            {
                return imageType;
            }
        }
        /// <summary>
        /// Returns the live sub-record, so changes made through the returned object are seen by
        /// every holder of this ImageInfo.
        /// </summary>
        public BackupImageInfo BackupImage
        {
            set
            {
                backupImage = value;
            }
            get
            {
                return backupImage;
            }

        }
        public PackageImageInfo PackageImage
        {
            set
            {
                packageImage = value;
            }

            get
            {
                return packageImage;
            }
        }

        /// <summary>
        /// An int kept apart from BackupImage.ImageType; this class does not keep the two in step.
        /// </summary>
        public int BackupImageType
        {
            set
            {
                backupImageType = value;
            }
            get
            {
                return backupImageType;
            }
        }

        /// <summary>
        /// Starts as a package-kind image with empty text fields, fresh empty sub-records and
        /// BackupImageType 0. ImageType is set through its property, which only assigns the field,
        /// so the result is the same as setting the field directly.
        /// </summary>
        public ImageInfo()
        {
            name = string.Empty;
            description = string.Empty;
            createDateTime = string.Empty;
            ImageType = ImageKind.Package;
            backupImage = new BackupImageInfo();
            packageImage = new PackageImageInfo();
            backupImageType = 0;

        }
    }

    /// <summary>
    /// Records how an OS image was taken: the server, which disk and partition, compression,
    /// verification and skip options, and the source machine's identity and OS. It also lists
    /// add-on packages, hotfixes and applications, plus disk layout lists for backup and for
    /// restore from and to. Disk, partition, time and size values are held as strings, so no
    /// numeric or date checks happen here.
    /// </summary>
    public  class BackupImageInfo
    {      
        /// <summary>
        /// DPMサーバのバージョン
        /// </summary>
        private string serverVersion;
        /// <summary>
        /// DPMサーバのIPアドレス
        /// </summary>
        private string serverIP;
        /// <summary>
        /// バックアップ対象のディスク　
        /// </summary>
        private string diskNumber;
        /// <summary>
        /// バックアップ対象のパーティション　
        /// </summary>
        private string partitionNumber;
        /// <summary>
        /// 圧縮するかを指定　true:圧縮　false:非圧縮
        /// </summary>
        private bool compressFlag;
        /// <summary>
        /// イメージタイプ   full=0 / incrimental=1
        /// </summary>
        private int imageType;
        /// <summary>
        /// ベリファイ
        /// </summary> 
        private VerifyKind verifyLevel;
        /// <summary>
        /// 隠しパーティションを無視します
        /// </summary>
        private bool ignoreHideDiskFlag;
        /// <summary>
        /// スキップ機能
        /// </summary>
        private bool skipFlag;
        /// <summary>
        /// マシン名
        /// </summary>
        private string computerName;
        /// <summary>
        /// MAC
        /// </summary>
        private string mac;
        /// <summary>
        /// UUID
        /// </summary>
        private string uuid;
        /// <summary>
        /// IPアドレス
        /// </summary>
        private string ipAddress;
        /// <summary>
        /// OS名
        /// </summary>
        private string osName;
        /// <summary>
        /// Service pack バージョン
        /// </summary>
        private string sp;
        /// <summary>
        /// LanguageID
        /// </summary>
        private string languageID;
        /// <summary>
        /// 追加Windowsパッケージのリスト 
        /// </summary>
        private IList<PackageImageInfo> packageList;
        /// <summary>
        /// 追加ホットフィックスのFID
        /// </summary>
        private IList<string> hotfixList;
        /// <summary>
        /// 追加アプリケーションのFID
        /// </summary>
        private IList<string> appList;
        /// <summary>
        /// ディスク構成情報
        /// </summary>
        private string diskInfo;
        /// <summary>
        /// イメージファイルパス
        /// </summary>
        private string imageFilePath;
        /// <summary>
        /// OS取得日時
        /// </summary>
        private string backupTime;
        /// <summary>
        /// イメージファイルサイズ
        /// </summary>
        private string imageFileSize;
        /// <summary>
        /// セクタ単位のバックアップ
        /// </summary>
        private bool fullSector;
        /// <summary>
        /// Backup ディスク情報
        /// </summary>
        private List<string> backupDiskInfo;
        /// <summary>
        /// Restore ディスク情報（修復元)
        /// </summary>
        private List<string> restoreDiskInfoFrom;
        /// <summary>
        /// Restore ディスク情報（修復先）
        /// </summary>
        private List<string> restoreDiskInfoTo;


        /// <summary>
        /// The three disk lists are plain string lists, and no shared length rule is enforced here.
        /// RestoreDiskInfoFrom and RestoreDiskInfoTo are separate lists, so any pairing between
        /// their entries is up to the code that fills them.
        /// </summary>
        public List<string> BackupDiskInfo
        {
            set
            {
                backupDiskInfo = value;
            }
            get
            {
                return backupDiskInfo;
            }
        }
        public List<string> RestoreDiskInfoFrom
        {
            set
            {
                restoreDiskInfoFrom = value;
            }
            get
            {
                return restoreDiskInfoFrom;
            }
        }
        public List<string> RestoreDiskInfoTo
        {
            set
            {
                restoreDiskInfoTo = value;
            }
            get
            {
                return restoreDiskInfoTo;
            }
        }

        /// <summary>
        /// DPMサーバのバージョン
        /// </summary>
        public string ServerVersion
        {
            // Server version and address are plain strings with no format check, so a malformed
            // address is stored as given.
            set
            {
                serverVersion = value;
            }
            get
            {
                return serverVersion;
            }
        }
        /// <summary>
        /// DPMサーバのIPアドレス
        /// </summary>
        public string ServerIP
        {
            set
            {
                serverIP = value;
            }
            get
            {
                return serverIP;
            }
        }
        /// <summary>
        /// バックアップ対象のディスク　
        /// </summary>
        public string DiskNumber
        {
            // Disk and partition numbers are strings, so "1" and "01" count as different values,
            // and no range check is done.
            set
            {
                diskNumber = value;
            }
            get
            {
                return diskNumber;
            }
        }
        /// <summary>
        /// バックアップ対象のパーティション　
        /// </summary>
        public string PartitionNumber
        {
            set
            {
                partitionNumber = value;
            }
            get
            {
                return partitionNumber;
            }
        }
        /// <summary>
        /// 圧縮するかを指定　true:圧縮　false:非圧縮
        /// </summary>
        public bool CompressFlag
        {
            // Starts false, so images are uncompressed unless a caller opts in.
            set
            {
                compressFlag = value;
            }
            get
            {
                return compressFlag;
            }
        }
        /// <summary>
        /// イメージタイプ   full=0 / incrimental=1
        /// </summary>
        public int ImageType
        {
            // Kept as a raw int. Any value is stored as given, with no check against the two
            // values named in the field comment, and the constructor starts it at 0.
            set
            {
                imageType = value;
            }
            get
            {
                return imageType;
            }
        }
        /// <summary>
        /// ベリファイ
        /// </summary>
        public VerifyKind VerifyLevel
        {
            // Starts at NotVerify; setting it changes no other option.
            set
            {
                verifyLevel = value;
            }
            get
            {
                return verifyLevel;
            }
        }
        /// <summary>
        /// 隠しパーティションを無視します
        /// </summary>
        public bool IgnoreHideDiskFlag
        {
            set
            {
                ignoreHideDiskFlag = value;
            }
            get
            {
                return ignoreHideDiskFlag;
            }
        }
        /// <summary>
        /// スキップ機能
        /// </summary>
        public bool SkipFlag
        {
            // Starts true, so a caller building a record from scratch must clear it explicitly to
            // turn skipping off.
            set
            {
                skipFlag = value;
            }
            get
            {
                return skipFlag;
            }
        }

        /// <summary>
        /// マシン名
        /// </summary>
        public string ComputerName
        {
            // Computer name, MAC, UUID and IP address are separate strings, and nothing checks
            // that they describe the same machine.
            set
            {
                computerName = value;
            }
            get
            {
                return computerName;
            }
        }
        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IPAddress
        {
            set
            {
                ipAddress = value;
            }
            get
            {
                return ipAddress;
            }
        }
        /// <summary>
        /// MAC
        /// </summary>
        public string MACAddress
        {
            // Backed by the field mac, so the property name and the field name differ.
            set
            {
                mac = value;
            }
            get
            {
                return mac;
            }
        }
        /// <summary>
        /// UUID
        /// </summary>
        public string UUID
        {
            set
            {
                uuid = value;
            }
            get
            {
                return uuid;
            }
        }

        /// <summary>
        /// OS名
        /// </summary>
        public string OSName
        {
            // OS name, service pack and language id are free text and are not checked against the
            // OS list of any package.
            set
            {
                osName = value;
            }
            get
            {
                return osName;
            }
        }
        /// <summary>
        /// Service pack バージョン
        /// </summary>
        public string SP
        {
            set
            {
                sp = value;
            }
            get
            {
                return sp;
            }
        }
        /// <summary>
        /// LanguageID
        /// </summary>
        public string LanguageID
        {
            set
            {
                languageID = value;
            }
            get
            {
                return languageID;
            }
        }
        /// <summary>
        /// 追加Windowsパッケージのリスト 
        /// </summary>
        public IList<PackageImageInfo> PackageList
        {
            // Holds full PackageImageInfo records, while HotfixList and AppList hold only
            // identifier strings.
            set
            {
                packageList = value;
            }
            get
            {
                return packageList;
            }
        }
        /// <summary>
        /// 追加ホットフィックスのFID
        /// </summary>
        public IList<string> HotfixList
        {
            // Entries are stored as given, and duplicates are kept because List does not reject
            // them.
            set
            {
                hotfixList = value;
            }
            get
            {
                return hotfixList;
            }
        }
        /// <summary>
        /// 追加アプリケーションのFID
        /// </summary>
        public IList<string> AppList
        {
            set
            {
                appList = value;
            }
            get
            {
                return appList;
            }
        }
        /// <summary>
        /// ディスク構成情報
        /// </summary>
        public string DiskInfo
        {
            // A single text description of the disk layout, separate from the three disk lists,
            // and the two are not kept in step here.
            set
            {
                diskInfo = value;
            }
            get
            {
                return diskInfo;
            }
        }
        /// <summary>
        /// イメージファイルパス
        /// </summary>
        public string ImageFilePath
        {
            set
            {
                imageFilePath = value;
            }
            get
            {
                return imageFilePath;
            }
        }
        /// <summary>
        /// OS取得日時
        /// </summary>
        public string BackupTime
        {
            set
            {
                backupTime = value;
            }
            get
            {
                return backupTime;
            }
        }
        /// <summary>
        /// イメージファイルサイズ
        /// </summary>
        public string ImageFileSize
        {
            // The size is text, so ordering images by it compares characters: "900" sorts after
            // "1000" because '9' comes after '1'.
            set
            {
                imageFileSize = value;
            }
            get
            {
                return imageFileSize;
            }
        }

        
        /// <summary>
        /// セクタ単位のバックアップ
        /// </summary>
        public bool FullSector
        {
            set
            {
                fullSector = value;
            }
            get
            {
                return fullSector;
            }
        }

        /// <summary>
        /// Defaults are no compression, no verification, hidden partitions ignored, skipping on,
        /// full-sector backup on and image type 0. Every string starts empty and every list is a
        /// new empty list, so a fresh record can be appended to without null checks. Three of the
        /// five booleans start true, so a caller that sets only a few options still gets those
        /// three.
        /// </summary>
        public BackupImageInfo()
        {
            serverVersion = string.Empty;
            serverIP = string.Empty;
            diskNumber = string.Empty;
            partitionNumber = string.Empty;
            compressFlag = false;
            verifyLevel = VerifyKind.NotVerify;
            // Starts true, so hidden partitions are ignored unless a caller clears the flag.
            ignoreHideDiskFlag = true;
            skipFlag = true;
            computerName = string.Empty;
            mac = string.Empty;
            uuid = string.Empty;
            ipAddress = string.Empty;
            osName = string.Empty;
            sp = string.Empty;
            languageID = string.Empty;
            packageList = new List<PackageImageInfo>();
            hotfixList = new List<string>();
            appList = new List<string>();
            diskInfo = string.Empty;
            imageFilePath = string.Empty;
            backupTime = string.Empty;
            imageFileSize = string.Empty;
            // Starts true, so full-sector backup is on by default.
            fullSector = true;
            imageType = 0;
            backupDiskInfo = new List<string>();
            restoreDiskInfoFrom = new List<string>();
            restoreDiskInfoTo = new List<string>();
            
        }

    }

    /// <summary>
    /// Describes one Windows package image: its name, description, storage time and kind, its Q
    /// number, its display and version strings, the OS and language pairs it applies to, and two
    /// service pack strings. All version values are strings, so no numeric comparison is done here.
    /// </summary>
    public class PackageImageInfo
    {
        //　Windowsパッケージオブジェクト　
        /// <summary>
        /// パッケージ名
        /// </summary>
        private string packageName;
        /// <summary>
        /// パッケージ詳細
        /// </summary>
        private string packageDescription;
        /// <summary>
        /// パッケージ格納日時
        /// </summary>
        private string packageCreateDateTime;
        /// <summary>
        /// パッケージタイプ
        /// </summary>
        private PackageKind packageType;
        /// <summary>
        /// Qnumber
        /// </summary>
        private string number;
        /// <summary>
        /// DisplayName
        /// </summary>
        private string displayName;
        /// <summary>
        /// DisplayVerson
        /// </summary>
        private string displayVersion;
        /// <summary>
        /// MajorVerson
        /// </summary>
        private string majorVersion;
        /// <summary>
        /// MinorVerson
        /// </summary>
        private string minorVersion;

        /// <summary>
        /// 適用OSリスト
        /// </summary>
        private IList<OsLanguage> osLanguages;
        /// <summary>
        /// BaseOnSp
        /// </summary>
        private string baseOnSp;
        /// <summary>
        /// FixInSP
        /// </summary>
        private string fixInSP;

    
        public string PackageName
        {
            set
            {
                packageName = value;
            }
            get
            {
                return packageName;
            }
        }
        public string PackageDescription
        {
            set
            {
                packageDescription = value;
            }
            get
            {
                return packageDescription;
            }
        }
        public string PackageCreateDateTime
        {
            set
            {
                packageCreateDateTime = value;
            }
            get
            {
                return packageCreateDateTime;
            }
        }
        public PackageKind PackageType
        {
            set
            {
                packageType = value;
            }
            get
            {
                return packageType;
            }
        }

        /// <summary>
        /// Exposes the field named number, so the property name and the field name differ.
        /// </summary>
        public string QNumber
        {
            set
            {
                number = value;
            }
            get
            {
                return number;
            }
        }
        public string DisplayName
        {
            set
            {
                displayName = value;
            }
            get
            {
                return displayName;
            }
        }
        /// <summary>
        /// Display, major and minor versions are independent strings. Compared as strings, "10"
        /// sorts before "9", so numeric ordering requires parsing them.
        /// </summary>
        public string DisplayVersion
        {
            set
            {
                displayVersion = value;
            }
            get
            {
                return displayVersion;
            }
        }
        public string MajorVersion
        {
            set
            {
                majorVersion = value;
            }
            get
            {
                return majorVersion;
            }
        }
        public string MinorVersion
        {
            set
            {
                minorVersion = value;
            }
            get
            {
                return minorVersion;
            }
        }

        /// <summary>
        /// A list of OsLanguage entries, started empty. The setter accepts null, so an empty list
        /// and a missing list are different states for callers.
        /// </summary>
        public IList<OsLanguage> OSLanguages
        {
            set
            {
                osLanguages = value;
            }
            get
            {
                return osLanguages;
            }
        }

        /// <summary>
        /// Both service pack values are strings that start empty, and nothing here checks how they
        /// relate to each other.
        /// </summary>
        public string BaseOnSp
        {
            set
            {
                baseOnSp = value;
            }
            get
            {
                return baseOnSp;
            }
        }
        public string FixInSP
        {
            set
            {
                fixInSP = value;
            }
            get
            {
                return fixInSP;
            }
        }
       
        /// <summary>
        /// Starts as a HotFix with every string empty and an empty OS list.
        /// </summary>
        public PackageImageInfo()
        {
            packageName = string.Empty;
            packageDescription = string.Empty;
            packageCreateDateTime = string.Empty;
            packageType = PackageKind.HotFix;
            number = string.Empty;
            displayName = string.Empty;
            displayVersion = string.Empty;
            majorVersion = string.Empty;
            minorVersion = string.Empty;
            osLanguages = new List<OsLanguage>();
            baseOnSp = string.Empty;
            fixInSP = string.Empty;
        }

    }

    /// <summary>
    /// Collects the input for building a package. It holds the package's identity and description,
    /// kind and urgency, release date and version strings, and the folders to include. It also
    /// holds the command to run with its arguments, the restart and run-alone flags, and the file
    /// and registry changes to package.
    /// </summary>
    public class CreatePackageImageInfo
    {
        /// <summary>
        /// パッケージ名
        /// </summary>
        private string packageID;
        /// <summary>
        /// パッケージの種類
        /// </summary>
        private PackageCreateKind pkgType;
        /// <summary>
        /// パッケージ説明
        /// </summary>
        private string pkgDesc;
        /// <summary>
        /// リリース日
        /// </summary>
        private string releaseDate;
        /// <summary>
        /// 緊急度
        /// </summary>
        private PackageLevel urgencyLevel;
        /// <summary>
        /// Ms番号
        /// </summary>
        private string msNumber;
        /// <summary>
        /// アプリMajorVersion
        /// </summary>
        private string majorVersion;
        /// <summary>
        /// アプリMinorVersion
        /// </summary>
        private string minorVersion;
        /// <summary>
        /// パッケージ対象フォルダ
        /// </summary>
        private List<string> folderList;

        /// <summary>
        /// 実行コマンド
        /// </summary>
        private string execFile;
        /// <summary>
        /// 実行コマンドの引数 
        /// </summary>
        private string installParam;
        /// <summary>
        /// 再起動の必要の有無
        /// </summary>
        private bool bootAfterInstall;
        /// <summary>
        /// 単体実行の有無
        /// </summary>
        private bool installAlone;

        /// <summary>
        /// パッケージ対象フォルダ
        /// </summary>
        private List<PkgFileInfo> pkgFilelist;
        /// <summary>
        /// パッケージ対象レジストリー
        /// </summary>
        private List<PkgRegInfo> pkgReglist;

        public string PackageID
        {
            set
            {
                packageID = value;
            }
            get
            {
                return packageID;
            }
        }
        public string PkgDesc
        {
            set
            {
                pkgDesc = value;
            }
            get
            {
                return pkgDesc;
            }
        }
        public PackageLevel UrgencyLevel
        {
            set
            {
                urgencyLevel = value;
            }
            get
            {
                return urgencyLevel;
            }
        }
        /// <summary>
        /// Release date is text; it starts null and is not parsed.
        /// </summary>
        public string ReleaseDate
        {
            set
            {
                releaseDate = value;
            }
            get
            {
                return releaseDate;
            }
        }
        public PackageCreateKind PkgType
        {
            set
            {
                pkgType = value;
            }
            get
            {
                return pkgType;
            }
        }
        public string MSNumber
        {
            set
            {
                msNumber = value;
            }
            get
            {
                return msNumber;
            }
        }
        public string MajorVersion
        {
            set
            {
                majorVersion = value;
            }
            get
            {
                return majorVersion;
            }
        }
        public string MinorVersion
        {
            set
            {
                minorVersion = value;
            }
            get
            {
                return minorVersion;
            }
        }

        /// <summary>
        /// FolderList holds folder paths as strings, while PkgFilelist holds per-file records with
        /// a version and a change kind. The class does not check that the files lie under the
        /// listed folders.
        /// </summary>
        public List<string> FolderList
        {
            set
            {
                folderList = value;
            }
            get
            {
                return folderList;
            }
        }

        /// <summary>
        /// The command and its arguments are kept apart, so joining them into one command line is
        /// left to whoever runs the package. Both start null.
        /// </summary>
        public string ExecFile
        {
            set
            {
                execFile = value;
            }
            get
            {
                return execFile;
            }
        }

        public string InstallParam
        {
            set
            {
                installParam = value;
            }
            get
            {
                return installParam;
            }
        }
        /// <summary>
        /// Both booleans start false, so a new package neither asks for a restart nor runs alone
        /// unless set.
        /// </summary>
        public bool BootAfterInstall
        {
            set
            {
                bootAfterInstall = value;
            }
            get
            {
                return bootAfterInstall;
            }
        }
        public bool InstallAlone
        {
            set
            {
                installAlone = value;
            }
            get
            {
                return installAlone;
            }
        }
        /// <summary>
        /// Each entry is a separate record, and the same path can appear twice because the list
        /// does not reject duplicates.
        /// </summary>
        public List<PkgFileInfo> PkgFilelist
        {
            set
            {
                pkgFilelist = value;
            }
            get
            {
                return pkgFilelist;
            }
        }
        public List<PkgRegInfo> PkgReglist
        {
            set
            {
                pkgReglist = value;
            }
            get
            {
                return pkgReglist;
            }
        }

        /// <summary>
        /// Sets only the id, kind, urgency and the three lists. Description, release date, MS
        /// number, version strings, command and arguments stay null until assigned, so readers of
        /// those must allow for null. The kind starts as PackageCreateKind.NULL and urgency as
        /// Normal.
        /// </summary>
        public CreatePackageImageInfo()
        {
            packageID = string.Empty;
            pkgType = PackageCreateKind.NULL;
            urgencyLevel = PackageLevel.Normal;
            pkgFilelist = new List<PkgFileInfo>();
            pkgReglist = new List<PkgRegInfo>();
            folderList = new List<string>();
        }

    }

    /// <summary>
    /// One file entry of a package: its path, its version string and the kind of change.
    /// </summary>
    public class PkgFileInfo
    {
        /// <summary>
        /// ファイルパス
        /// </summary>
        private string filePath;
        /// <summary>
        /// ファイルのバージョン
        /// </summary>
        private string fileVersion;
        /// <summary>
        /// 変更の種類
        /// </summary>
        private ChangeType changeType;

        public string FilePath
        {
            set
            {
                filePath = value;
            }
            get
            {
                return filePath;
            }
        }
        public string FileVersion
        {
            set
            {
                fileVersion = value;
            }
            get
            {
                return fileVersion;
            }
        }
        public ChangeType ChangeType
        {
            set
            {
                changeType = value;
            }
            get
            {
                return changeType;
            }
        }

        /// <summary>
        /// A new entry is a NewCreate change with an empty path and version.
        /// </summary>
        public PkgFileInfo()
        {
            filePath = string.Empty;
            fileVersion = string.Empty;
            changeType = ChangeType.NewCreate;
        }
    }

    /// <summary>
    /// One registry entry of a package: key, value name, value data as a string, change kind and
    /// registry value type.
    /// </summary>
    public class PkgRegInfo
    {
        /// <summary>
        /// 機能ID
        /// </summary>
        private string keyName;
        /// <summary>
        /// 機能名
        /// </summary>
        private string name;
        /// <summary>
        /// 値データ
        /// </summary>
        private string valueData;
        /// <summary>
        /// 変更の種類
        /// </summary>
        private ChangeType changeType;
        /// <summary>
        /// レジストリ変更の種類
        /// </summary>
        private REGTYPE regType;
        public string KeyName
        {
            set
            {
                keyName = value;
            }
            get
            {
                return keyName;
            }
        }
        public string Name
        {
            set
            {
                name = value;
            }
            get
            {
                return name;
            }
        }
        /// <summary>
        /// The data is held as a string whatever RegType says, and nothing here converts it to that
        /// type.
        /// </summary>
        public string ValueData
        {
            set
            {
                valueData = value;
            }
            get
            {
                return valueData;
            }
        }
        public ChangeType ChangeType
        {
            set
            {
                changeType = value;
            }
            get
            {
                return changeType;
            }
        }
        public REGTYPE RegType
        {
            set
            {
                regType = value;
            }
            get
            {
                return regType;
            }
        }

        /// <summary>
        /// A new entry is a RegSZ value marked NewCreate, with an empty key, name and data.
        /// </summary>
        public PkgRegInfo()
        {
            keyName = string.Empty;
            name = string.Empty;
            valueData = string.Empty;
            regType = REGTYPE.RegSZ;
            changeType = ChangeType.NewCreate;
        }
    }


    /// <summary>
    /// Input for registering a Linux OS image: its name, the distribution kind, the folder named by
    /// InitrdDir and the full path of the ISO.
    /// </summary>
    public class CreateLinuxOSInfo
    {
        /// <summary>
        /// OSイメージの名前
        /// </summary>
        private string osName;
        /// <summary>
        /// インストールOSの種類
        /// </summary>
        private LinuxOSType installOS;
        /// <summary>
        /// イメージ格納フォルダ
        /// </summary>
        private string initrdDir;
        /// <summary>
        /// OSのフルパス
        /// </summary>
        private string iSOFullPath;

        /// <summary>
        /// A new record targets RHEL6, with an empty name, folder and path.
        /// </summary>
        public CreateLinuxOSInfo()
        {
            osName = string.Empty;
            installOS = LinuxOSType.RHEL6;
            initrdDir = string.Empty;
            iSOFullPath = string.Empty;
        }

        public string OSName
        {
            set
            {
                osName = value;
            }
            
            get
            {
                return osName;
            }
        }        
        public LinuxOSType InstallOS
        {
            set
            {
                installOS = value;
            }
            get
            {
                return installOS;
            }
        }

        public string InitrdDir
        {
            set
            {
                initrdDir = value;
            }
            get
            {
                return initrdDir;
            }
        }
       
        /// <summary>
        /// Held as text only, and the path is not checked for existence here.
        /// </summary>
        public string ISOFullPath
        {
            set
            {
                iSOFullPath = value;
            }
            get
            {
                return iSOFullPath;
            }
        }
    }

    /// <summary>
    /// Groups every section of one Linux install parameter set under a name and the DPM server
    /// address. The sections are base settings, boot loader, disk, authorization, firewall, X
    /// Window, a package list, scripts and network.
    /// </summary>
    public class CreateLinuxInstallParaInfo
    {
        /// <summary>
        /// Installパラメーターの名前
        /// </summary>
        private string installParamName;
        /// <summary>
        /// DPMサーバーのIPアドレス 
        /// </summary>
        private string dpmServerIP;
        /// <summary>
        /// 基本情報
        /// </summary>
        private LinuxInstallParaBaseInfo baseInfo;
        /// <summary>
        /// ブートローダーの情報 
        /// </summary>
        private LinuxInstallParaBootLoaderInfo bootLoaderInfo;
        /// <summary>
        /// ディスク情報
        /// </summary>
        private LinuxInstallParaDiskInfo diskInfo;
        /// <summary>
        /// 権限設定　
        /// </summary>
        private LinuxInstallParaAuthorizationInfo authorizationInfo;
        /// <summary>
        /// ファイアウォール
        /// </summary>
        private LinuxInstallParaFirewallInfo firewallInfo;
        /// <summary>
        /// XWindow
        /// </summary>
        private LinuxInstallParaXWindowInfo xWindowInfo;
        /// <summary>
        /// 言語設定
        /// </summary>
        private List<string> packageList;
        /// <summary>
        /// スクリプト 
        /// </summary>
        private LinuxInstallParaScriptInfo scriptInfo;
        /// <summary>
        /// ネットワーク
        /// </summary>
        private LinuxInstallParaNetWrokInfo netWorkInfo;

        /// <summary>
        /// Creates every section object, so a new parameter set can be read section by section
        /// without null checks. Only a setter call that assigns null breaks that.
        /// </summary>
        public CreateLinuxInstallParaInfo()
        {
            installParamName = string.Empty;
            dpmServerIP = string.Empty;
            baseInfo = new LinuxInstallParaBaseInfo();
            bootLoaderInfo = new LinuxInstallParaBootLoaderInfo();
            diskInfo = new LinuxInstallParaDiskInfo();
            authorizationInfo = new LinuxInstallParaAuthorizationInfo();
            firewallInfo = new LinuxInstallParaFirewallInfo();
            xWindowInfo = new LinuxInstallParaXWindowInfo();
            packageList = new List<string>();
            netWorkInfo = new LinuxInstallParaNetWrokInfo();
            scriptInfo = new LinuxInstallParaScriptInfo();
        }

        /// <summary>
        /// Held as text. The base section's NFSServer is a separate string, so the two addresses
        /// can differ.
        /// </summary>
        public string DPMServerIP
        {
            set
            {
                dpmServerIP = value;
            }
            get
            {
                return dpmServerIP;
            }
        }

        public string InstallParamName
        {
            set
            {
                installParamName = value;
            }
            get
            {
                return installParamName;
            }
        }
        /// <summary>
        /// Replaces the whole section object. An object obtained earlier keeps its values and is no
        /// longer linked to this parameter set.
        /// </summary>
        public LinuxInstallParaBaseInfo BaseInfo
        {
            set
            {
                baseInfo = value;
            }
            get
            {
                return baseInfo;
            }
        }
        public LinuxInstallParaBootLoaderInfo BootLoaderInfo
        {
            set
            {
                bootLoaderInfo = value;
            }
            get
            {
                return bootLoaderInfo;
            }
        }
        public LinuxInstallParaDiskInfo DiskInfo
        {
            set
            {
                diskInfo = value;
            }
            get
            {
                return diskInfo;
            }
        }
        public LinuxInstallParaAuthorizationInfo AuthorizationInfo
        {
            set
            {
                authorizationInfo = value;
            }
            get
            {
                return authorizationInfo;
            }
        }
        public LinuxInstallParaFirewallInfo FirewallInfo
        {
            set
            {
                firewallInfo = value;
            }
            get
            {
                return firewallInfo;
            }
        }
        public LinuxInstallParaXWindowInfo XWindowInfo
        {
            set
            {
                xWindowInfo = value;
            }
            get
            {
                return xWindowInfo;
            }
        }

        /// <summary>
        /// A plain list of strings, started empty. Entries are stored as given, with no check for
        /// duplicates.
        /// </summary>
        public List<string> PackageList
        {
            set
            {
                packageList = value;
            }
            get
            {
                return packageList;
            }
        }
        public LinuxInstallParaScriptInfo ScriptInfo
        {
            set
            {
                scriptInfo = value;
            }
            get
            {
                return scriptInfo;
            }
        }
        public LinuxInstallParaNetWrokInfo NetWorkInfo
        {
            set
            {
                netWorkInfo = value;
            }
            get
            {
                return netWorkInfo;
            }
        }       
    }

    /// <summary>
    /// Base settings for one install: the distribution kind, UEFI or legacy boot, keyboard, time
    /// zone, the NFS location of the OS image, the device and the boot directory.
    /// </summary>
    public class LinuxInstallParaBaseInfo
    {
        /// <summary>
        /// containerで使う
        /// </summary>
        private LinuxOSType installOS;

        /// <summary>
        /// uefiモード
        /// </summary>
        private bool uEFIMode;
        /// <summary>
        /// キーボードの言語データ 
        /// </summary>
        private string keyboard;
        /// <summary>
        /// 時間帯のデータ
        /// </summary>
        private string timezone;
        /// <summary>
        /// OSイメージを格納したフォルダのIPアドレスとフォルダパス
        /// </summary>
        private string nFSServer;
        /// <summary>
        /// デバイス名
        /// </summary>
        private string device;
        /// <summary>
        /// 起動ディレクトリ
        /// </summary>
        private string bootDirectory;

        /// <summary>
        /// Defaults to RHEL6 with UEFI off and every string empty.
        /// </summary>
        public LinuxInstallParaBaseInfo()
        {
            installOS = LinuxOSType.RHEL6;
            uEFIMode = false;
            keyboard = string.Empty;
            timezone = string.Empty;
            nFSServer = string.Empty;
            device = string.Empty;
            bootDirectory = string.Empty;
        }

        /// <summary>
        /// Separate from CreateLinuxOSInfo.InstallOS, and nothing here keeps the two in step.
        /// </summary>
        public LinuxOSType InstallOS
        {
            set
            {
                installOS = value;
            }
            get
            {
                return installOS;
            }
        }

        /// <summary>
        /// UEFIモード　True = 起動モード（UEFI）
        /// </summary>
        public bool UEFIMode
        {
            set
            {
                uEFIMode = value;
            }
            get
            {
                return uEFIMode;
            }
        }

        /// <summary>
        /// キーボード
        /// </summary>
        public string Keyboard
        {
            set
            {
                keyboard = value;
            }
            get
            {
                return keyboard;
            }
        }
       
        /// <summary>
        /// TimeZone
        /// </summary>
        public string Timezone
        {
            set
            {
                timezone = value;
            }
            get
            {
                return timezone;
            }
        }

        /// <summary>
        /// According to the field comment, one string holds both the server address and the folder
        /// path. This class neither splits nor checks it.
        /// </summary>
        public string NFSServer
        {
            set
            {
                nFSServer = value;
            }
            get
            {
                return nFSServer;
            }
        }
        public string Device
        {
            set
            {
                device = value;
            }
            get
            {
                return device;
            }
        }

        public string BootDirectory
        {
            set
            {
                bootDirectory = value;
            }
            get
            {
                return bootDirectory;
            }
        }
    }

    /// <summary>
    /// Boot loader options: new install or upgrade, GRUB password, install location and kernel
    /// parameters.
    /// </summary>
    public class LinuxInstallParaBootLoaderInfo
    {
        /// <summary>
        /// New Install Or Upgrade Existing
        /// TRUE = 新規インストール	False	アップグレード
        /// </summary>
        private bool newInstallBootLoader;

        /// <summary>
        ///Grub Password パスワードの設定が可能
        /// 	Specify a GRUB password	
        /// </summary>
        private string grubPassword ;

        /// <summary>
        /// Bootローダーのインストール場所
        /// MBRはマスターブートレコード。	 MBRブートセクタ	first sector ファーストセクタ	
        /// </summary>
        private int location;

        /// <summary>
        ///Kernel Parameter カーネルの起動パラメーターの設定が可能 
        /// </summary>
        private string kernelParam;

        /// <summary>
        /// Defaults to a new boot loader install, an empty password, empty kernel parameters and
        /// location 0.
        /// </summary>
        public LinuxInstallParaBootLoaderInfo()
        {
            newInstallBootLoader = true;
            grubPassword = string.Empty;
            kernelParam = string.Empty;
            location = 0;
        }

        public bool NewInstallBootLoader
        {
            set
            {
                newInstallBootLoader = value;
            }
            get
            {
                return newInstallBootLoader;
            }
        }
        
        /// <summary>
        /// The password is kept exactly as given in a string field, and this class does no hashing
        /// or masking.
        /// </summary>
        public string GRUBPassword
        {
            set
            {
                grubPassword = value;
            }
            get
            {
                return grubPassword;
            }
        }

        /// <summary>
        /// Location is a bare int with no range check, so any value set is kept.
        /// </summary>
        public int Location
        {
            set
            {
               location = value;
            }
            get
            {
                return location;
            }
        }

        public string KernelParam
        {
            set
            {
                kernelParam = value;
            }
            get
            {
                return kernelParam;
            }
        }
    }

    /// <summary>
    /// Disk preparation settings: how partitions are handled, whether to reset the disk label,
    /// automatic partitioning, clearing the master boot record, and a list of partitions to create.
    /// </summary>
    public class LinuxInstallParaDiskInfo
    {
        /// <summary>
        /// configurePartitionでのパーティション管理方法
        /// DELALL = Remove All Partitions on Selected Drives and Create Default Layout
        /// DPMSERVER = Create Default Layout
        /// </summary>
        private PartitionSetting partitionSetting;

        /// <summary>
        /// ディスクのパーティション情報変更
        /// true 	FormatDisk	
        /// </summary>
        private bool initDiskLabel;

        /// <summary>
        /// パーティションを自動作成する　TRUE = Encrypt	
        /// </summary>
        private bool autoSetPartition;

        /// <summary>
        /// 作成するパーティションのリスト
        /// </summary>
        private List<CreatePartitionInfo> partitionList;

        /// <summary>
        /// マスターブートレコード初期化
        /// </summary>
        private bool clearMasterBootRecord;


        /// <summary>
        /// Defaults to DELALL, with label reset, automatic partitioning and master boot record
        /// clearing all turned on, and an empty partition list. A caller who only adds partitions
        /// still gets those settings.
        /// </summary>
        public LinuxInstallParaDiskInfo()
        {
            partitionSetting = PartitionSetting.DELALL;
            initDiskLabel = true;
            autoSetPartition = true;
            clearMasterBootRecord = true;
            partitionList = new List<CreatePartitionInfo>();
        }
       
        public bool ClearMasterBootRecord
        {
            set
            {
                this.clearMasterBootRecord = value;
            }
            get
            {
                return this.clearMasterBootRecord;
            }
        }

        public PartitionSetting PartitionSetting
        {
            set
            {
                partitionSetting = value;
            }
            get
            {
                return partitionSetting;
            }
        }
        public bool InitDiskLabel
        {
            set
            {
                initDiskLabel = value;
            }
            get
            {
                return initDiskLabel;
            }
        }
        public bool AutoSetPartition
        {
            set
            {
                autoSetPartition = value;
            }
            get
            {
                return autoSetPartition;
            }
        }

        /// <summary>
        /// Configure Partitioning で作成してる（度パーティションもXML反映するか）
        /// </summary>
        public List<CreatePartitionInfo> PartitionList
        {
            // Stored independently of AutoSetPartition; how the two combine is decided by the code
            // that reads them.
            set
            {
                partitionList = value;
            }
            get
            {
                return partitionList;
            }
        }
    }

    /// <summary>
    /// One partition to create: mount point, file system name as text, size with its growth option
    /// and upper limit, a swap sizing flag, whether it is primary, its location, drive and target
    /// device, and a format flag.
    /// </summary>
    public class CreatePartitionInfo
    {
        /// <summary>
        /// パーティションのマウントポイント */,/opt,/var,/boot／etc
        /// </summary>
        private string mountPoint;

        /// <summary>
        /// パーティションのフォーマットタイプ    
        /// 　ext4/ext3/ext2/btrfs/swap/viafs/fat16/fat32/physical_volume(LVM)/software RAID
        /// </summary>
        private string fileSystemType;

        /// <summary>
        /// パーティションのサイズ	
        /// </summary>
        private int size;

        /// <summary>
        /// パーティションサイズの拡張設定
        /// </summary>
        private AddSize addSizeOption;

        /// <summary>
        /// パーティションないの最大サイズ
        /// </summary>
        private int addMaxSize;

        /// <summary>
        /// パーティションサイズの固定設定
        /// </summary>
        private bool useSwapSize;

        /// <summary>
        /// パーティションのタイプ　true = primary	
        /// </summary>
        private bool isPrimary;

        /// <summary>
        /// パーティションのロケーション
        /// </summary>
        private PartitionLocation partitionLocation;

        /// <summary>
        /// パーティションのある Drive
        /// </summary>
        private string drive;

        /// <summary>
        /// パーティション作成先のデバイス名 (RAIDにはみられません)
        /// </summary>
        private string partition;

        /// <summary>
        /// 暗号化でフォーマット
        /// </summary>
        private bool format ;

        /// <summary>
        /// A new partition has no mount point or file system, a size and maximum of 0, default
        /// growth and location, is not primary, and is marked for formatting.
        /// </summary>
        public CreatePartitionInfo()
        {
            mountPoint = string.Empty;
            fileSystemType = string.Empty;
            size = 0;
            addSizeOption = AddSize.DEFAULT;
            addMaxSize = 0;
            useSwapSize = false;
            isPrimary = false;
            partitionLocation = PartitionLocation.DEFAULT;
            drive = string.Empty;
            partition = string.Empty;
            format = true;
        }


        public string MountPoint
        {
            set
            {
                mountPoint = value;
            }
            get
            {
                return mountPoint;
            }
        }

        /// <summary>
        /// Stored as free text, so a value outside the file system names listed in the field
        /// comment is not rejected here.
        /// </summary>
        public string FileSystemType
        {
            set
            {
                fileSystemType = value;
            }
            get
            {
                return fileSystemType;
            }
        }

        /// <summary>
        /// Size and AddMaxSize are ints with no unit or range enforced here, so negative values are
        /// stored as given.
        /// </summary>
        public int Size
        {
            set
            {
                size = value;
            }
            get
            {
                return size;
            }
        }

        /// <summary>
        /// AddMaxSize is stored whatever AddSizeOption holds; this class neither clears nor checks
        /// one against the other.
        /// </summary>
        public AddSize AddSizeOption
        {
            set
            {
                addSizeOption = value;
            }
            get
            {
                return addSizeOption;
            }
        }

        public int AddMaxSize
        {
            set
            {
                addMaxSize = value;
            }
            get
            {
                return addMaxSize;
            }
        }

        public bool UseSwapSize
        {
            set
            {
                useSwapSize = value;
            }
            get
            {
                return useSwapSize;
            }
        }

        public bool IsPrimary
        {
            set
            {
                isPrimary = value;
            }
            get
            {
                return isPrimary;
            }
        }

        public PartitionLocation PartitionLocation
        {
            set
            {
                partitionLocation = value;
            }
            get
            {
                return partitionLocation;
            }
        }
       
        /// <summary>
        /// Drive and Partition are separate strings, with no check that the device lies on the
        /// drive.
        /// </summary>
        public string Drive
        {
            set
            {
                drive = value;
            }
            get
            {
                return drive;
            }
        }
        
        public string Partition
        {
            set
            {
                partition = value;
            }
            get
            {
                return partition;
            }
        }

        /// <summary>
        /// Starts true, so every new partition entry is marked for formatting unless a caller
        /// clears it.
        /// </summary>
        public bool Format
        {
            set
            {
                format = value;
            }
            get
            {
                return format;
            }
        }
    }

    /// <summary>
    /// Authentication settings for the installed system: shadow password and MD5 flags, plus server
    /// details for NIS, LDAP, Kerberos and Hesiod, each held as a string.
    /// </summary>
    public class LinuxInstallParaAuthorizationInfo
    {
        /// <summary>
        /// パスワードファイル
        ///	TRUE = 暗号化したパスワードが格納できる	FALSE = プレーンテキストのパスワードを使う
        /// </summary>
        private bool useShadowPassword;
        
        /// <summary>
        /// hash ハッシュ暗号化
        /// </summary>
        private bool useMD5;
        
        /// <summary>
        /// NISのドメイン名を指定	
        /// </summary>
        private string nisDomain ;

        /// <summary>
        /// NISのアドレスを指定	
        /// </summary>
        private string nisServer ;

        /// <summary>
        /// LDAPのアドレスを指定	
        /// </summary>
        private string ldapServer;

        /// <summary>
        /// LDAPのベースDNを指定	
        /// </summary>
        private string ldapBaseDN;

        /// <summary>
        /// Kerberosレルム年を指定	
        /// </summary>
        private string krb5Realm ;

        /// <summary>
        /// Kerberos IP or アドレスを指定	
        /// </summary>
        private string krb5KDC ;

        /// <summary>
        /// Kerberos Admin ServerのIP or アドレスを指定	
        /// </summary>
        private string krb5AdminServer ;

        /// <summary>
        /// hesiod LHSを指定	
        /// </summary>
        private string hesiodLHS ;

        /// <summary>
        /// hesiod RHSを指定	
        /// </summary>
        private string hesiodRHS ;

        /// <summary>
        /// Both password flags start true, and every NIS, LDAP, Kerberos and Hesiod field starts
        /// blank.
        /// </summary>
        public LinuxInstallParaAuthorizationInfo()
        {
            useShadowPassword = true;
            useMD5 = true;
            nisDomain = string.Empty;
            nisServer = string.Empty;
            ldapServer = string.Empty;
            ldapBaseDN = string.Empty;
            krb5Realm = string.Empty;
            krb5KDC = string.Empty;
            krb5AdminServer = string.Empty;
            hesiodLHS = string.Empty;
            hesiodRHS = string.Empty;
        }

        public bool UseShadowPassword
        {
            set
            {
                useShadowPassword = value;
            }
            get
            {
                return useShadowPassword;
            }
        }
        /// <summary>
        /// Independent of UseShadowPassword; changing one flag does not change the other.
        /// </summary>
        public bool UseMD5
        {
            set
            {
                useMD5 = value;
            }
            get
            {
                return useMD5;
            }
        }
        /// <summary>
        /// Domain and server are separate strings, so either may be filled without the other.
        /// </summary>
        public string NisDomain
        {
            set
            {
                nisDomain = value;
            }
            get
            {
                return nisDomain;
            }
        }
        public string NisServer
        {
            set
            {
                nisServer = value;
            }
            get
            {
                return nisServer;
            }
        }
        /// <summary>
        /// Server and base DN are separate strings, and this class does not require them to be
        /// filled together.
        /// </summary>
        public string LdapServer
        {
            set
            {
                ldapServer = value;
            }
            get
            {
                return ldapServer;
            }
        }
        public string LdapBaseDN
        {
            set
            {
                ldapBaseDN = value;
            }
            get
            {
                return ldapBaseDN;
            }
        }
        public string Krb5Realm
        {
            set
            {
                krb5Realm = value;
            }
            get
            {
                return krb5Realm;
            }
        }
        /// <summary>
        /// Kerberos realm, KDC and admin server are three separate strings, and this class does not
        /// require them to be filled together.
        /// </summary>
        public string Krb5KDC
        {
            set
            {
                krb5KDC = value;
            }
            get
            {
                return krb5KDC;
            }
        }
        public string Krb5AdminServer
        {
            set
            {
                krb5AdminServer = value;
            }
            get
            {
                return krb5AdminServer;
            }
        }
        /// <summary>
        /// LHS and RHS are independent strings that both start empty.
        /// </summary>
        public string HesiodLHS
        {
            set
            {
                hesiodLHS = value;
            }
            get
            {
                return hesiodLHS;
            }
        }
        public string HesiodRHS
        {
            set
            {
                hesiodRHS = value;
            }
            get
            {
                return hesiodRHS;
            }
        }
    }
}
