namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ICMB接続状態
    /// </summary>
    public enum ICMB
    {
        /// <summary>
        /// 未接続
        /// </summary>
        No = 0,
        /// <summary>
        /// 接続
        /// </summary>
        Conn = 1,
        /// <summary>
        /// 切断
        /// </summary>
        Disconn = 2
    }
}
