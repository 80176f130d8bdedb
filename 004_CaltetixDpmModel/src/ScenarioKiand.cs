namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// シナリオの種類を定義します。
    /// </summary>
    public enum ScenarioKiand
    {
        /// <summary>
        /// Probe
        /// </summary>
        Probe = 0,
        /// <summary>
        /// Restore
        /// </summary>
        Restore=1,
        /// <summary>
        /// Backup
        /// </summary>
        Backup=2,
        /// <summary>
        /// Package
        /// </summary>
        Package=3,
        /// <summary>
        /// OS
        /// </summary>
        OS=4,
        /// <summary>
        /// HW
        /// </summary>
        HW=5
    }

}
