using System;


namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// シナリオグループルートクラスのインターフェイスです。
    /// </summary>
    public interface IScenarioGroupInfo : IComparable
    {
        /// <summary>
        /// グループ名を取得または設定する。
        /// </summary>
        String GroupName { get; set; }
        /// <summary>
        /// グループIDを取得または設定する。
        /// </summary>
        String GroupId { get; set; }
        /// <summary>
        /// 親グループ名取得
        /// </summary>
        String ParentGroupName { get; set; }
        /// <summary>
        /// 親グループID取得
        /// </summary>
        String ParentGroupId { get; set; }
        /// <summary>
        /// シナリオ総数を取得または設定する。
        /// </summary>
        Int32 ScenarioCount { get; set; }
        /// <summary>
        /// グループ総数を取得または設定する。
        /// </summary>
        Int32 SubGroupCount { get; set; }
        /// <summary>
        /// 直属シナリオ数を取得または設定する。
        /// </summary>
        Int32 DirectScenarioCount { get; set; }
        /// <summary>
        /// 直属グループ数を取得または設定する。
        /// </summary>
        Int32 DirectSubGroupCount { get; set; }
    }
}
