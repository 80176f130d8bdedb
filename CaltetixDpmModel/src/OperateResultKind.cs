namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 操作結果区分を定義します
    /// </summary>
    public enum OperateResultKind
    {
        /// <summary>
        /// 成功
        /// </summary>
        OK = 0,
        /// <summary>
        /// 失敗
        /// </summary>
        NG = 1,
        /// <summary>
        /// 一部完了
        /// </summary>
        TOK = 2,
        /// <summary>Success (OK)</summary>
        Success = OK,
        /// <summary>Failure (NG)</summary>
        Failure = NG,
        /// <summary>Error (NG)</summary>
        Error = NG
    }
}
