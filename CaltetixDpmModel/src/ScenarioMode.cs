namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// シナリオモードを定義します。
    /// </summary>
    public enum ScenarioMode
    {
        /// <summary>
        /// 未定義
        /// </summary>
        Unkonwn = 0,
        /// <summary>
        /// リブートコントロール
        /// </summary>
        DC_REBOOT =1,
        /// <summary>
        /// ユニキャストコントロール
        /// </summary>
        DC_UNICAST =2,
        /// <summary>
        /// フォームコントロール
        /// </summary>
        DC_FORM = 4,
        /// <summary>Reboot</summary>
        REBOOT = DC_REBOOT,
        /// <summary>Reboot</summary>
        Reboot = DC_REBOOT,
        /// <summary>Unicast</summary>
        UNICAST = DC_UNICAST,
        /// <summary>Unicast</summary>
        Unicast = DC_UNICAST,
        /// <summary>Unicast</summary>
        UC = DC_UNICAST,
        /// <summary>Multicast</summary>
        MC = 8
    }
}
