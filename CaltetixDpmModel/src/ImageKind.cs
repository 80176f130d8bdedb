using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// イメージ分類を定義します。
    /// </summary>
    public enum ImageKind
    {
        ///<summary>
        ///全部
        ///</summary>
        All = 0,
        /// <summary>
        /// パッケージイメージ
        /// </summary>
        Package = 1,
        /// <summary>
        /// バックアップイメージ
        /// </summary>
        Backup = 2,
        /// <summary>
        /// HWイメージ
        /// </summary>
        HW = 3,
        /// <summary>
        /// OSイメージ
        /// </summary>
        OS = 4,
        /// <summary>
        /// ClientPH_JMインストールパラメータイメージ
        /// </summary>
        LinuxClientInstall = 5,
        /// <summary>
        /// WindowsDiskイメージ
        /// </summary>
        WindowDiskPara = 6,
        /// <summary>
        /// LinuxDiskイメージ
        /// </summary>
        LinuxDiskPara = 7,
        /// <summary>Package</summary>
        Packages = Package,
        /// <summary>Package</summary>
        PackageImage = Package,
        /// <summary>Application package</summary>
        ApplicationPackage = Package,
        /// <summary>Package</summary>
        EfwPackage = Package,
        /// <summary>Backup</summary>
        Backups = Backup,
        /// <summary>Backup</summary>
        BackupImage = Backup,
        /// <summary>Backup</summary>
        BKIMAGE = Backup,
        /// <summary>HW</summary>
        HWs = HW,
        /// <summary>HW</summary>
        Hw = HW,
        /// <summary>HW</summary>
        HardwarePackage = HW,
        /// <summary>OS</summary>
        OSs = OS,
        /// <summary>OS</summary>
        Os = OS,
        /// <summary>OS</summary>
        OsPackage = OS
    }

}
