/*
 * Carries per-package delivery counts (all computers, installed, not installed, unknown and not
 * applicable) as a mutable serializable struct. Nothing here ties the parts to AllComputer. For
 * example, AllComputer 10 with counts 6, 2, 1 and 1 adds up, but the struct would just as readily
 * hold counts that do not, so any total check belongs to the code that fills it.
 */
using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// パッケージの配信状況
    /// </summary>
    [Serializable]
    public struct PackageStatus
    {
        private int allComputer;
        private int installedCount;
        private int notInstalledCount;
        private int unknownCount;
        private int notFitCount;

        /// <summary>
        /// 全台数
        /// </summary>
        public int AllComputer
        {
            get { return this.allComputer; }
            set { this.allComputer = value; }
        }
        
        /// <summary>
        /// 完了台数
        /// </summary>
        public int InstalledCount
        {
            get { return this.installedCount; }
            set { this.installedCount = value; }
        }

        /// <summary>
        /// 未完了台数
        /// </summary>
        public int NotInstalledCount
        {
            get { return this.notInstalledCount; }
            set { this.notInstalledCount = value; }
        }

        /// <summary>
        /// 不明台数
        /// </summary>
        public int UnKnownCount
        {
            get { return this.unknownCount; }
            set { this.unknownCount = value; }
        }

        /// <summary>
        /// 対象外台数
        /// </summary>
        public int NotFitCount
        {
            get { return this.notFitCount; }
            set { this.notFitCount = value; }
        }
    }
}
