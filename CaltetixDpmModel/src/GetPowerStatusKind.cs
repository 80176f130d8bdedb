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
        GetPowerStatus,
        /// <summary>Do not get</summary>
        None = NotGetPowerStatus,
        /// <summary>Do not get</summary>
        NONE = NotGetPowerStatus,
        /// <summary>Do not get</summary>
        NotGet = NotGetPowerStatus,
        /// <summary>Do not get</summary>
        DontGet = NotGetPowerStatus,
        /// <summary>Do not get</summary>
        NotNeed = NotGetPowerStatus,
        /// <summary>Do not get</summary>
        NotExecute = NotGetPowerStatus,
        /// <summary>Base information only</summary>
        GetBaseInfo = NotGetPowerStatus,
        /// <summary>Cached status only</summary>
        CacheOnly = NotGetPowerStatus,
        /// <summary>Get</summary>
        Local = GetPowerStatus,
        /// <summary>Get</summary>
        Execute = GetPowerStatus,
        /// <summary>Get</summary>
        ByExecution = GetPowerStatus,
        /// <summary>Get</summary>
        Dynamical = GetPowerStatus,
        /// <summary>Get</summary>
        AllSucceeded = GetPowerStatus,
        /// <summary>Get</summary>
        ExceptionStatus = GetPowerStatus,
        /// <summary>Get</summary>
        GetOnlyConfigPowerStatus = GetPowerStatus,
        /// <summary>Get</summary>
        UseOS = GetPowerStatus
    }
}
