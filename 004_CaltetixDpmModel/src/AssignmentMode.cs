namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// DC分類を定義します。
    /// </summary>
    public enum AssignmentMode
    {
        /// <summary>
        /// ノーマルDC
        /// </summary>
        Normal = 0,
        /// <summary>
        /// コンピュータ契約型DC
        /// </summary>
        Computer = 1,
        /// <summary>
        /// シナリオ契約型DC
        /// </summary>
        Scenario = 2
    }
}
