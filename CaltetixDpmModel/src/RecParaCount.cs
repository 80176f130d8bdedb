namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// フレームワークから受け取る引数の数を定義します
    /// </summary>
    public enum RecParaCount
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
