namespace Caltetix.Dpm.Model
{
    /// <summary>
   /// 電源状態を定義します。
   /// </summary>
    public enum PowerStatus
    {
        /// <summary>停止</summary>
        ShutDown = 0,
        /// <summary>起動</summary>
        Boot = 1,
        /// <summary>停止（ハイバネーション）</summary>
        Unknown = 2,
        /// <summary>Off</summary>
        PowerOff = ShutDown,
        /// <summary>On</summary>
        PowerOn = Boot
    }
}
