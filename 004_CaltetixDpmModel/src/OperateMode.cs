namespace Caltetix.Dpm.Model
{
    /// <summary>操作のモードを定義します。</summary>
    public enum OperateMode
    {
        /// <summary>
        /// 処理を続行する
        /// </summary>
        Continue = 0,
        /// <summary>
        /// 処理を中断する
        /// </summary>
        Interrupt = 1
    }
}
