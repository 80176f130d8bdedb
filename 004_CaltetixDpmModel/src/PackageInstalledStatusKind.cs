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
        NotFit = 4
    }
}
