/*
 * Pairs a maximum number of target machines with a maximum wait time for hotfix deployment, as a
 * mutable serializable struct. Both values start at 0 and no range is checked, so any int,
 * negatives included, is stored as given.
 */
using System;
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// hotfix展開詳細の設定構造体
    /// </summary>
    [Serializable]
    public struct HotfixOption
    {
        int targetMaxNum;
        int waitMaxTime;

        /// <summary>
        /// 対象最大台数
        /// </summary>
        public int TargetMaxNum
        {
            get { return this.targetMaxNum; }
            set { this.targetMaxNum = value; }
        }

        /// <summary>
        /// 待ち最大時間
        /// </summary>
        public int WaitMaxTime
        {
            get { return this.waitMaxTime; }
            set { this.waitMaxTime = value; }
        }
    }
}
