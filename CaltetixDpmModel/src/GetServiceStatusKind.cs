namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// サービス状況の取得を定義します。
    /// </summary>
    public enum GetServiceStatusKind
    {
        /// <summary>
        /// サービス状態を取得しない
        /// </summary>
        NotGetServiceStatus = 0,
        /// <summary>
        /// サービス状態を取得する
        /// </summary>
        GetServiceStatus,
        /// <summary>Do not get</summary>
        None = NotGetServiceStatus,
        /// <summary>Get</summary>
        Local = GetServiceStatus
    }
}
