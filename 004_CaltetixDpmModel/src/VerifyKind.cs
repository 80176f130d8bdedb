namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 検証レベル
    /// </summary>
    public enum VerifyKind
    {
        /// <summary>
        /// 検証なし
        /// </summary>
        NotVerify = 0,
        /// <summary>
        /// 検証
        /// </summary>
        Verify
    }
}
