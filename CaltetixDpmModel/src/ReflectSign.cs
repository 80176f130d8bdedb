namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// グループ反映区分を定義します。
    /// </summary>
    public enum ReflectSign
    {
 
 　　　　 /// <summary>
        /// 反映しない
        /// </summary>
        NotReflect = 0,
        /// <summary>
        /// 直下の台数グループ反映
        /// </summary>
        DirectCMPReflect = 1,
        /// <summary>
        /// 直下の台数階層下反映
        /// </summary>
        SubordinateCMPReflect = 2,
        /// <summary>Group and its children (SubordinateCMPReflect)</summary>
        Children = SubordinateCMPReflect,
        /// <summary>Computers of the group (DirectCMPReflect)</summary>
        Deliver = DirectCMPReflect
    }
}
