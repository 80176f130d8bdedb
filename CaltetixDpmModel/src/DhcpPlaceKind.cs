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
        SameMachine = 1,
        /// <summary>Flag set (SameMachine); read back from the detail settings</summary>
        Before = SameMachine,
        /// <summary>Flag set (SameMachine); sent with the detail settings</summary>
        Port = SameMachine,
        /// <summary>Flag not set (OtherMachine)</summary>
        After = OtherMachine
    }
}
