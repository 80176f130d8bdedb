
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// DPM クライアントのアーキテクチャを定義します。
    /// </summary>
    public enum TargetArch
    {

        /// <summary>不明</summary>
        Unknown = -1,
        /// <summary>DPM ClientPH-JM(IA32)</summary>
        IA32 = 0,
        /// <summary> クライアント(DHCP)(リリース2.0以降暫定使用不可) </summary>
        DHCP = 1,
        /// <summary>DPM ClientIA64（IPF）</summary>
        IPF = 2,
        /// <summary>Unknown</summary>
        UNKNOWN = Unknown,
        /// <summary>Itanium (IPF)</summary>
        Itanium = IPF
    }

}
