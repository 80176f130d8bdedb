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
        WindowsApp = 7
    }
}
