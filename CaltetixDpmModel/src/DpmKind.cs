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
        /// <summary>Windows/Linux</summary>
        Winlinux = WinLinux,
        /// <summary>Windows/Linux</summary>
        WLBLADE = WinLinux,
        /// <summary>Windows/Linux (configuration default)</summary>
        Local = WinLinux,
        /// <summary>Standard edition</summary>
        Standard = 2,
        /// <summary>Enterprise edition</summary>
        Enterprise = 3
    }
}
