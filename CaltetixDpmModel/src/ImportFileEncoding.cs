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
        ISO8859 = 2,
        /// <summary>UTF-8</summary>
        Utf8 = UTF8,
        /// <summary>Shift_JIS</summary>
        ShiftJis = ShiftJIS,
        /// <summary>ISO-8859-1</summary>
        Latin1 = ISO8859
    }
}
