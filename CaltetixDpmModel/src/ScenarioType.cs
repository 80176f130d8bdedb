using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// シナリオの種別を定義します。
    /// </summary>
    [FlagsAttribute]
    public enum ScenarioType : int
    {
        /// <summary>未定義</summary>
        None = 0,
        /// <summary>HW</summary>
        HW = 1,
        /// <summary>OS/アプリ</summary>
        OS_Windows = 0x00000010,    
        /// <summary>OS/アプリ</summary>
        OS_Linux = 0x00000100,    
        /// <summary>Package</summary>
        HF_SP = 0x00001000,      
        /// <summary>アプリケーション</summary>
        Application = 0x00010000,
        /// <summary>BK</summary>
        BACKUP = 0x00100000,          
        /// <summary>RS</summary>
        RESTORE = 0x01000000,         
        /// <summary>DISKCHECK</summary>
        PROBE = 0x10000000,
        /// <summary>Backup</summary>
        BackupBareMetalMachine = BACKUP,
        /// <summary>Restore</summary>
        RestoreBareMetalMachine = RESTORE
    }
}
