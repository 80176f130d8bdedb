namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// DC分類を定義します。
    /// </summary>
    public enum AssignmentMode
    {
        /// <summary>
        /// ノーマルDC
        /// </summary>
        Normal = 0,
        /// <summary>
        /// コンピュータ契約型DC
        /// </summary>
        Computer = 1,
        /// <summary>
        /// シナリオ契約型DC
        /// </summary>
        Scenario = 2,
        /// <summary>Default (Normal)</summary>
        Default = Normal,
        /// <summary>Per machine (Computer)</summary>
        Machine = Computer,
        /// <summary>Inherited from the parent group</summary>
        Parent = 3,
        /// <summary>Inherited from the parent group (Parent)</summary>
        Parents = Parent,
        /// <summary>Inherited from the parent group (Parent)</summary>
        Inheritance = Parent,
        /// <summary>Back to the original scenario</summary>
        Recover = 4,
        /// <summary>Back to the original scenario (Recover)</summary>
        OriginalScenario = Recover,
        /// <summary>Assign</summary>
        Assign = 5,
        /// <summary>Update the assigned scenario</summary>
        UpdateScenario = 6,
        /// <summary>Change only</summary>
        ChangeOnly = 7,
        /// <summary>Manual assignment</summary>
        Manual_Assignment = 8,
        /// <summary>Execute now</summary>
        ExecuteNow = 9,
        /// <summary>Release the assignment</summary>
        UnAssign = 10,
        /// <summary>Release the assignment (UnAssign)</summary>
        DeleteAssignmentScenario = UnAssign,
        /// <summary>Not set</summary>
        NULL = -1
    }
}
