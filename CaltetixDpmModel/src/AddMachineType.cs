namespace Caltetix.Dpm.Model

{
    /// <summary>
    /// 台数の追加形式を定義します。
    /// </summary>
    public enum AddMachineType
    {

        /// <summary>
        /// 通常の台数追加
        /// </summary>
        Add = 0,

        /// <summary>
        ///一括オフラインインポート
        /// </summary>
        Import = 1,
        /// <summary>Normal add (Add)</summary>
        Normal = Add,
        /// <summary>Added by automatic search</summary>
        Scrutinize = 2,
        /// <summary>Not set</summary>
        UNSET = -1
    }

}
