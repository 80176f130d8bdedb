using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ファイルオペレーションのOS種類を定義します。
    /// </summary>
    [FlagsAttribute]
    public enum FileOSType
    {
        /// <summary>
        /// NONE
        /// </summary>
        None = 0,
        /// <summary>
        /// Windows
        /// </summary>
        Windows = 1,
        /// <summary>
        /// Linux
        /// </summary>
        Linux = 2,
    }
}
