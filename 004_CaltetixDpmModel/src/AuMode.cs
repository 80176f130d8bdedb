using Caltetix.Dpm.Resources;

namespace Caltetix.Dpm.Model
{
    /// <summary>Update Agentモードを定義します。</summary>
    public enum AuMode
    {
        /// <summary>常時OFF</summary>
        ConstantlyOFF = 0,
        /// <summary>起動毎にON</summary>
        ONAtStartup = 1,
        /// <summary>起動毎にOFF</summary>
        OFFAtStartup = 2
    }

    /// <summary>Update Agent モード変更のモードを定義します。</summary>
    public enum AuSetupMode
    {
        /// <summary>不明</summary>
        Unknown = 0,
        /// <summary>即時変更</summary>
        Immediately = 1,
        /// <summary>すぐに変更しない</summary>
        AtNextStartup = 2,
        /// <summary>変更確認後</summary>
        ShowConfirmation = 3,
    }
}
