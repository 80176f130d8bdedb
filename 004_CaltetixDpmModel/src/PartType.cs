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
    }
}
