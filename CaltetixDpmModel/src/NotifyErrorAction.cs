namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// What a list operation does after one item fails; cast to OperateMode.
    /// </summary>
    public enum NotifyErrorAction
    {
        /// <summary>
        /// Keep on with the remaining items (OperateMode.Continue)
        /// </summary>
        KeepOnProcessing = (int)OperateMode.Continue
    }
}
