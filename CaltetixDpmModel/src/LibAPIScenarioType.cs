using System;

namespace Caltetix.Dpm.Model
{
    ///<summary>
    /// シナリオの種別を定義します。
    ///</summary>
    [FlagsAttribute]
    public enum LibAPIScenarioType
    {
        ///<summary>未定義</summary>
        Unknown = 0,
        ///<summary>ＨＷ</summary>
        HW = 1,
        ///<summary>ＯＳ</summary>
        OS = 2,
        ///<summary>APP</summary>
        Package = 4,
        ///<summary>BK</summary>
        Backup = 8,
        ///<summary>RS</summary>
        Restore = 16,
        ///<summary>DISKCHECK</summary>
        DiskCheck = 32,
        /// <summary>None</summary>
        None = Unknown,
        /// <summary>HW</summary>
        HwMgr = HW,
        /// <summary>OS</summary>
        OsSetParam = OS,
        /// <summary>Package</summary>
        ApPatch = Package,
        /// <summary>Backup to the package server</summary>
        PBackup = 64
    }
}
