namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// パッケージの種類を定義します。
    /// </summary>
    public enum PackageKind
    {
        ///<summary>
        ///全部
        ///</summary>
        All = 0,
        /// <summary>
        /// ホットフィックス
        /// </summary>
        HotFix = 1,
        /// <summary>
        /// サービスパック
        /// </summary>
        ServicePack = 2,
        /// <summary>
        /// LinuxPatch
        /// </summary>
        LinuxPatch = 3,
        ///<summary>
        ///アプリケーション
        ///</summary>
        Application = 4,
        /// <summary>
        /// ファイル転送
        /// </summary>
        FileTrans = 5,
        /// <summary>
        /// アプリケーション(Linux用)
        /// </summary>
        LinuxApp = 6,
        /// <summary>
        /// アプリケーション（Windows用）
        /// </summary>
        WindowsApp = 7,
        /// <summary>Windows deployment image</summary>
        Deploy_Win = 8,
        /// <summary>Windows restore image</summary>
        Restore_Win = 9,
        /// <summary>Windows cross-OS restore package</summary>
        RestoreCrossOSPack_Win = 10,
        /// <summary>Windows new-install list</summary>
        NewInstallList_Win = 11,
        /// <summary>Linux synchronisation list</summary>
        LinuxSyncList_Win = 12,
        /// <summary>OS image (x86)</summary>
        AbsoluteOS = 13,
        /// <summary>OS image (x64)</summary>
        AbsoluteOS64 = 14,
        /// <summary>Windows image (x86)</summary>
        AbsoluteWin = 15,
        /// <summary>Windows image (x64)</summary>
        AbsoluteWin64 = 16,
        /// <summary>WIM OS image</summary>
        AbsoluteWIMOS = 17,
        /// <summary>Application run after download</summary>
        AfterDownload = 18,
        /// <summary>Application run after install</summary>
        AfterInstall = 19,
        /// <summary>Draviria 2000 package</summary>
        Draviria2000 = 20,
        /// <summary>Draviria AD package</summary>
        DraviriaAd = 21,
        /// <summary>Other</summary>
        OtherType = 22
    }
}
