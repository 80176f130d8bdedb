namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// DPMSベースOSを定義します。
    /// </summary>
    public enum DpmOSKind
    {
        /// <summary>
        /// Windows
        /// </summary>
        Windows = 0,
        /// <summary>
        /// Unix
        /// </summary>
        Unix = 1,
    }
}
