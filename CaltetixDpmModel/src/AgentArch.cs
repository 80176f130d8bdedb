namespace Caltetix.Dpm.Model
{
    /// <summary>AGENTアーキテクチャを指定します。</summary>
    public enum AgentArch
    {
        /// <summary>未定義のアーキテクチャ。</summary>
        Unknown = -1,
        /// <summary>DPM ClientPH-JM(IA32)</summary>
        IA32 = TargetArch.IA32,
        /// <summary>DPM ClientIA64（IPF)</summary>
        IPF = 1,
        /// <summary>Unknown</summary>
        UNKNOWN = Unknown
    }
}
