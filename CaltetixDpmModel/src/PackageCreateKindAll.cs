namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// パッケージ新規作成の種類(表示用)を定義します。
    /// </summary>
    public enum PackageCreateKindAll
    {
        /// <summary>
        /// アプリケーション系の新規作成時の種類
        /// </summary>
        ApplicationAll =100,
        /// <summary>
        ///  ファイル系の新規作成時の種類
        /// </summary>
        FileAll = 101
    }
}
