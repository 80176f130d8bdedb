namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// インポートファイルのエンコードを定義します。
    /// </summary>
    public enum ImportFileEncoding
    {
        ///<summary>UTF8</summary>
        UTF8 = 0,
        ///<summary>ShiftJIS</summary>
        ShiftJIS = 1,
        ///<summary>ISO8859</summary>
        ISO8859 = 2
    }
}
