namespace Caltetix.Dpm.Model
{
    /// <summary>
   /// サービス実行状態を定義します。
   /// </summary>
    public enum ServiceStatus
    {
        /// <summary>実行していない</summary>
        ServiceOff = 0,
        /// <summary>実行中</summary>
        ServiceOn = 1
    }
}
