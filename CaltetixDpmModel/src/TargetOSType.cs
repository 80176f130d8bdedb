namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// OS種別を定義します。
    /// </summary>
    public enum TargetOSType
    {
       /// <summary>
       /// 未知
       /// </summary>
       Unknown =-1,
       /// <summary>
       /// DPMエージェントWindows版
       /// </summary>
       Windows=0,
       /// <summary>
       /// DPMエージェントLinux版
       /// </summary>
       Linux=1,
       /// <summary>Unknown</summary>
       UNKNOW = Unknown
    }
}
