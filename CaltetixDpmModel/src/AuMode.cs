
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
        OFFAtStartup = 2,
        /// <summary>Always off (ConstantlyOFF)</summary>
        AUOFF = ConstantlyOFF,
        /// <summary>On at startup (ONAtStartup)</summary>
        AUONWhenStartup = ONAtStartup,
        /// <summary>Off at startup (OFFAtStartup)</summary>
        AUOFFWhenStartup = OFFAtStartup,
        /// <summary>Manual</summary>
        Manual = 3,
        /// <summary>Follow the group setting</summary>
        RelyOn = 4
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
        /// <summary>Immediately</summary>
        ApplayImmediately = Immediately,
        /// <summary>At next startup</summary>
        ApplayNextStart = AtNextStartup,
        /// <summary>Show confirmation</summary>
        ShowConfirmDlg = ShowConfirmation,
        /// <summary>Manual</summary>
        Manual = 4,
        /// <summary>When idle or at shutdown</summary>
        IdleOrShutdown = 5,
        /// <summary>Specified value</summary>
        SpecifiedValue = 6
    }
}
