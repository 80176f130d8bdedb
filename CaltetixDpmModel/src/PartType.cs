namespace Caltetix.Dpm.Model
{    /// <summary>
    /// パーティションのタイプを定義します。
    /// </summary>
    public enum PartType
    {
        /// <summary>
        /// プライマリ
        /// </summary>
        PRIMARY = 0,
        /// <summary>
        /// 論理
        /// </summary>
        EXTENDED = 1,
        /// <summary>Primary</summary>
        Primary = PRIMARY,
        /// <summary>Extended</summary>
        Extended = EXTENDED,
        /// <summary>Cut</summary>
        CUT = 2,
        /// <summary>Other</summary>
        OTHER = 3
    }
}
