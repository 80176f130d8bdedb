namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ログ種別を定義します
    /// </summary>
    public enum LogKind
    {
        /// <summary>
        /// 原因不明
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 開始
        /// </summary>
        Start = 1,
        /// <summary>
        /// 中断
        /// </summary>
        Stop = 2,
        /// <summary>
        /// エラー
        /// </summary>
        Error = 3,
        /// <summary>
        /// 正常終了
        /// </summary>
        Finish = 4,
        /// <summary>
        /// クライアント拒否
        /// </summary>
        ClRefuse = 5,
        /// <summary>
        /// タイムアウト
        /// </summary>
        TimeOut = 6,
        /// <summary>Start</summary>
        StartBu = Start,
        /// <summary>Start</summary>
        ScenaroStart = Start,
        /// <summary>Finish</summary>
        StartScheduleBu = Finish,
        /// <summary>Stop</summary>
        StopBu = Stop,
        /// <summary>Client refused</summary>
        RefuseBu = ClRefuse,
        /// <summary>Error</summary>
        ErrorBu = Error,
        /// <summary>Time-out</summary>
        TimeOutBu = TimeOut
    }
}
