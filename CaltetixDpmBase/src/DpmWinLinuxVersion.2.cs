using System;

namespace Caltetix.Dpm
{
    /// <summary>
    /// Windows Driver との API バージョン関連の定義
    /// </summary>
    public sealed class DpmWinLinuxVersion
    {
        /// <summary>
        /// Private constructor keeps this a holder of constants only; no instance is ever created.
        /// </summary>
        private DpmWinLinuxVersion() { }
        /// <summary>
        /// Windows/Linux との API バージョン
        /// </summary>
        public const short APIVersion = 0x0600;
      
        /// <summary>
        /// Linux Library Version
        /// </summary>
        public const short LibarayVersion = 0x0600;
    }
}
