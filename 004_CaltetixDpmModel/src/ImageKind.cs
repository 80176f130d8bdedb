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
        LinuxDiskPara = 7
    }

}
