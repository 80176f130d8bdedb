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
        LinuxFile = 8,
        /// <summary>None</summary>
        None = NULL,
        /// <summary>Service pack</summary>
        SP = ServicePack,
        /// <summary>Application (WindowsApp)</summary>
        AfterDownload = WindowsApp,
        /// <summary>Application (LinuxApp)</summary>
        AfterInstall = LinuxApp,
        /// <summary>Executable (WindowsApp)</summary>
        EXEC_FILE = WindowsApp,
        /// <summary>File transfer (WindowsFile)</summary>
        FileSendToServer = WindowsFile,
        /// <summary>File transfer (LinuxFile)</summary>
        FileSendToClient = LinuxFile,
        /// <summary>File transfer (WindowsFile)</summary>
        APM_CRE_FILE = WindowsFile,
        /// <summary>File transfer (LinuxFile)</summary>
        APM_CRE_BOOT = LinuxFile
    }

}
