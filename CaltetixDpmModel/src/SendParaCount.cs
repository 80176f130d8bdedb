namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// フレームワークへ送り出す引数の数を定義します
    /// </summary>
    public enum SendParaCount
    {
        /// <summary>
        /// 0
        /// </summary>
        ZERO = 0,
        /// <summary>
        /// 1
        /// </summary>
        ONE = 1,
        /// <summary>
        /// 2
        /// </summary>
        TWO = 2,
        /// <summary>
        /// 3
        /// </summary>
        THREE = 3,
        /// <summary>
        /// 4
        /// </summary>
        FOUR = 4,
        /// <summary>
        /// 5
        /// </summary>
        FIVE = 5
    }
}
