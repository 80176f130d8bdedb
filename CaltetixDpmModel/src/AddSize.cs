namespace Caltetix.Dpm.Model

{
    /// <summary>
    /// パーティションの設定容量を定義します。
    /// </summary>
    public enum AddSize
    {
        /// <summary>
        /// 規定値（残りの大きさにする）
        /// </summary>
        DEFAULT = 0,

        /// <summary>
        /// 最大（ハードディスクに入るだけの大きさ）
        /// </summary>
        MAX = 1,

        /// <summary>
        /// 未使用
        /// </summary>
        NOTINUSE = 2,
        /// <summary>Not added (NOTINUSE)</summary>
        NOT_ADD = NOTINUSE
    }

}
