namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 電源状態の取得を定義します。
    /// </summary>
    public enum GetPowerStatusKind
    {
        /// <summary>
        /// 電源状態を取得しない
        /// </summary>
        NotGetPowerStatus =0,
        /// <summary>
        /// 電源状態を取得する
        /// </summary>
        GetPowerStatus
    }
}
