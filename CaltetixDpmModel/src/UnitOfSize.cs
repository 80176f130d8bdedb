namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// サイズの単位を定義します。
    /// </summary>
    public enum UnitOfSize:byte
    {
        ///<summary>バイト</summary>
        B,
        ///<summary>キロバイト</summary>
        KB,
        ///<summary>メガバイト</summary>
        MB,
        ///<summary>ギガバイト</summary>
        GB,
        ///<summary>テラバイト</summary>
        TB,
        ///<summary>ペタバイト</summary>
        PB,
        ///<summary>エクサバイト</summary>
        EB,
        ///<summary>単位なし</summary>
        Unknown
    }
}
