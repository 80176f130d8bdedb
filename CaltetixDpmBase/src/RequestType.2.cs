namespace Caltetix.Dpm
{
    /// <summary>
    /// リクエストの種類を表します。
    /// </summary>
    public enum RequestType : int
    {
        /// <summary>
        /// コネクションオリエンテッド
        /// </summary>
        CO = 0,

        /// <summary>
        /// コネクションレス
        /// </summary>
        CM = 1,

        /// <summary>
        /// デフォルトのリクエストタイプ
        /// </summary>
        Default = CO
    }
}
