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
        HW=5,
        /// <summary>Software (Package)</summary>
        Software = Package,
        /// <summary>Disk check (Probe)</summary>
        Disk = Probe,
        /// <summary>Backup</summary>
        System_Backup = Backup,
        /// <summary>Backup</summary>
        Disk_Backup = Backup,
        /// <summary>Restore</summary>
        Unicast = Restore,
        /// <summary>Restore</summary>
        Multicast = Restore,
        /// <summary>Collect hardware information</summary>
        CollectHWInfo = 6
    }

}
