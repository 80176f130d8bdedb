namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Program (image) types the management server stores for the Windows deployment, restore and
    /// Linux synchronisation kinds. DpmWebService sends these in place of the matching PackageKind
    /// values, so they do not overlap with PackageKind.
    /// </summary>
    public enum ProgramType
    {
        /// <summary>Deployment image (PackageKind.Deploy_Win)</summary>
        Imaging_Win = 32,
        /// <summary>Restore image (PackageKind.Restore_Win)</summary>
        Restore_Win = 33,
        /// <summary>Restore preparation (PackageKind.RestoreCrossOSPack_Win)</summary>
        RestorePreparation = 34,
        /// <summary>Linux synchronisation (PackageKind.NewInstallList_Win)</summary>
        LinuxSync = 35,
        /// <summary>Start of Linux synchronisation (PackageKind.LinuxSyncList_Win)</summary>
        LinuxSync_Start = 36,
        /// <summary>Backup for Linux synchronisation</summary>
        BackupLSync_Win = 37,
        /// <summary>Restore for Linux synchronisation</summary>
        RestoreLSync_Win = 38
    }
}
