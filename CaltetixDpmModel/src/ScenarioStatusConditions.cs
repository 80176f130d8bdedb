namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// シナリオステータス判定条件を定義します
    /// </summary>
    public enum ScenarioStatusConditions
    {
        /// <summary>
        /// 全て
        /// </summary>
        All = 0,
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 1,
        /// <summary>
        /// 異常
        /// </summary>
        Abnormal = 2
    }
}
