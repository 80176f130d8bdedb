namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// コンピュータの操作タイプを定義します。
    /// </summary>
    public enum ComputerOpType
    {
        /// <summary>
        /// コンピュータ削除
        /// </summary>
        Delete = 0,
        /// <summary>
        /// コンピュータ追加
        /// </summary>
        Add = 1,
        /// <summary>
        /// コンピュータ更新
        /// </summary>
        Update = 2,
        /// <summary>Normal update</summary>
        NORMAL = 3,
        /// <summary>Update from the DPC side</summary>
        DPC = 4
    }

}
