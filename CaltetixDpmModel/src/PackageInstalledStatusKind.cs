namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// パッケージインストール状態
    /// </summary>
    public enum PackageInstalledStatusKind
    {
        /// <summary>
        /// インストール済み
        /// </summary>
        Installed = 0,
        /// <summary>
        /// 未インストール
        /// </summary>
        NotInstall = 1,
        /// <summary>
        /// コンピュータ選択状態で適用状態が未知
        /// </summary>
        Unknown = 2,
        /// <summary>
        /// 適用外
        /// </summary>
        NotFit = 4,
        /// <summary>Installed</summary>
        Applied = Installed,
        /// <summary>Installed</summary>
        Yes = Installed,
        /// <summary>Not installed</summary>
        NotApplied = NotInstall,
        /// <summary>Not installed</summary>
        No = NotInstall,
        /// <summary>Not a target (NotFit)</summary>
        NotTarget = NotFit
    }
}
