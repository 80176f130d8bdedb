namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// DHCPサーバ存在位置を定義します。
    /// </summary>
    public enum DHCPPlaceKind
    {
        /// <summary>
        /// 別マシンサーバ
        /// </summary>
        OtherMachine = 0,
        /// <summary>
        /// フレームワークマシンサーバ
        /// </summary>
        SameMachine = 1
    }
}
