namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// DPMTypeを定義します。
    /// </summary>
    public enum DpmKind
    {
        /// <summary>
        /// HP-UX
        /// </summary>
        Hpux = 0,
        /// <summary>
        /// Windows/Linux
        /// </summary>
        WinLinux = 1,
    }
}
