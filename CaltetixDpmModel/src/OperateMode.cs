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
        Interrupt = 1,
        /// <summary>Stop at the first failure (Interrupt)</summary>
        Halt = Interrupt,
        /// <summary>Stop at the first failure (Interrupt)</summary>
        Atomic = Interrupt,
        /// <summary>Forced</summary>
        Force = 2,
        /// <summary>Forced</summary>
        Forced = Force,
        /// <summary>Resource only</summary>
        ResourceOnly = 3
    }
}
