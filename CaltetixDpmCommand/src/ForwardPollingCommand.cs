namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// API Post Pollingメソッドの抽象クラス
    /// </summary>
    public abstract class ForwardPollingCommand : WinlinuxCommand
    {
        /// <summary>
        /// API受信情報
        /// </summary>
        public string[] RecObjects { get; set; }
    }
}
