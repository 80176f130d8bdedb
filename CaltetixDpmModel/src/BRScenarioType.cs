namespace Caltetix.Dpm.Model
{
    ///<summary>
    /// バックアップ/リストアシナリオタイプを定義します。
    ///</summary>
    public enum BRScenarioType
    {
        ///<summary>未定義</summary>
        Unknown = 0,
        ///<summary>バックアップ</summary>
        Backup = 1,
        ///<summary>リストアマルチキャスト</summary>
        Restore_Multicast = 2,
        ///<summary>リストアユニキャスト</summary>
        Restore_Unicast = 3,
        /// <summary>Multicast restore</summary>
        RestoreMulticastDistribution = Restore_Multicast,
        /// <summary>Unicast restore</summary>
        RestoreUnicast = Restore_Unicast,
        /// <summary>Assist</summary>
        Assist = 4
    }
}
