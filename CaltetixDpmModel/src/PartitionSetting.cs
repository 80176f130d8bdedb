namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 指定領域作成機能のパーディション入れ替えを定義します。
    /// </summary>
    public enum PartitionSetting
    {
        /// <summary>
        /// 全て削除
        /// </summary>
        DELALL = 0,
        /// <summary>
        /// 古いパーティションの削除
        /// </summary>
        DELOLD = 1,
        /// <summary>
        /// 古いパーティションを使用
        /// </summary>
        USEOLD = 2,
        /// <summary>Delete the selected area</summary>
        SerectDelArea = 3
    }
}
