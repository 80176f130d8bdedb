namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// gurad文字の種類を定義します。
    /// </summary>
    public enum GuardParameterKind
    {
        /// <summary>
        /// 設定なし
        /// </summary>
        NO = 0,
        /// <summary>
        /// !を設定
        /// </summary>
        EXCLAMATION = 1,
        /// <summary>
        /// パスワード
        /// </summary>
        PASSWORD = 2,
        /// <summary>Not set (NO)</summary>
        NONE = NO
    }
}
