namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// パッケージ新規作成の種類を定義します。
    /// </summary>
    public enum PackageCreateKind
    {
        /// <summary>NULL</summary>
        NULL = 0,
        /// <summary>HotFix</summary>
        HotFix=1,
        /// <summary>ServicePack</summary>
        ServicePack = 2,
        /// <summary>WindowsApp</summary>
        WindowsApp = 3,
        /// <summary>LinuxApp</summary>
        LinuxApp = 5,
        /// <summary>LinuxPatch</summary>
        LinuxPatch = 6,
        /// <summary>WindowsFile</summary>
        WindowsFile = 7,
        /// <summary>LinuxFile</summary>
        LinuxFile = 8

    }

}
