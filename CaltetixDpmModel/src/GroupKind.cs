namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// グループ区分を定義します。
    /// </summary>
    public enum GroupKind
    {
        /// <summary>
        /// ブレードグループ
        /// </summary>
        BladeGroup = 0,
        /// <summary>
        /// グループ
        /// </summary>
        GeneralGroup,
        /// <summary>
        /// ICMBグループ
        /// </summary>
        ICMBGroup,
    }
}
