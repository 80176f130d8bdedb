namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 作成タイプを定義します。
    /// </summary>
    public enum CreateType
    {
        /// <summary>
        /// パッケージの場合
        /// </summary>
        Package = 0,
        /// <summary>
        /// LinuxOS設定の場合
        /// </summary>
        LinuxOS = 1,
        /// <summary>
        /// Linuxインストールパスラメータの場合
        /// </summary>
        LinuxInstallPara = 2,
        /// <summary>Package</summary>
        PACKAGE = Package,
        /// <summary>Linux OS</summary>
        LINUX_OS = LinuxOS,
        /// <summary>Linux install parameters</summary>
        LINUX_INSTALLPARAM = LinuxInstallPara
    }
}
