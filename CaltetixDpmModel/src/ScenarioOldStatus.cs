namespace Caltetix.Dpm.Model
{
    /// <summary>
    ///シナリオ実行状態を定義します。
    /// </summary>
    public enum ScenarioOldStatus
    {
        /// <summary>未知</summary>
        Unknown = 0,
        /// <summary>失敗</summary>
        Error = 1,
        /// <summary>一時停止</summary>
        Stop = 16,
        /// <summary>Unknown</summary>
        NULL = Unknown
    }
}
