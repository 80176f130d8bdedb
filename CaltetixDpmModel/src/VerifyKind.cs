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
        Verify,
        /// <summary>No verify</summary>
        OFF = NotVerify,
        /// <summary>Verify</summary>
        ON = Verify,
        /// <summary>Verify</summary>
        Use = Verify,
        /// <summary>Verify</summary>
        Exactly = Verify,
        /// <summary>Easy verify</summary>
        Easy = 2
    }
}
