namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// レジストリ型種別を定義します
    /// </summary>
    public enum REGTYPE
    {
        /// <summary>
        /// RegSZ
        /// </summary>
        RegSZ = 1,
        /// <summary>
        /// RegBinary
        /// </summary>
        RegBinary = 3,
        /// <summary>
        /// RegDword
        /// </summary>
        RegDword = 4,
        /// <summary>
        /// REG_Qdword
        /// </summary>
        REG_Qdword = 11,
        /// <summary>REG_DWORD</summary>
        REG_DWORD = RegDword
    }
}
