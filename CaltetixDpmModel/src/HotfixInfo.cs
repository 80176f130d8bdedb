/*
 * The hotfix part of a scenario: the hotfixes offered and selected with their default and
 * selected parameters, the update-at-once flag, the mode and the hotfix options. The lists are
 * created here.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Scenario hotfix information
    /// </summary>
    public class HotfixInfo : IHotfixInfo
    {
        private IList<string> hotfix;
        private IList<string> hotfixSelect;
        private IList<string> hotfixDefaultPara;
        private IList<string> hotfixSelectPara;
        private bool updateAtOnce;
        private int mode;
        private HotfixOption hotfixoption;

        /// <summary>
        /// Constructor
        /// </summary>
        public HotfixInfo()
        {
            this.hotfix = new List<string>();
            this.hotfixSelect = new List<string>();
            this.hotfixDefaultPara = new List<string>();
            this.hotfixSelectPara = new List<string>();
            this.updateAtOnce = false;
            this.mode = 0;
        }

        /// <summary>
        /// Hotfixes
        /// </summary>
        public IList<string> Hotfix
        {
            get { return this.hotfix; }
            set { this.hotfix = value; }
        }

        /// <summary>
        /// Selected hotfixes
        /// </summary>
        public IList<string> HotfixSelect
        {
            get { return this.hotfixSelect; }
            set { this.hotfixSelect = value; }
        }

        /// <summary>
        /// Default parameters
        /// </summary>
        public IList<string> HotfixDefaultPara
        {
            get { return this.hotfixDefaultPara; }
            set { this.hotfixDefaultPara = value; }
        }

        /// <summary>
        /// Selected parameters
        /// </summary>
        public IList<string> HotfixSelectPara
        {
            get { return this.hotfixSelectPara; }
            set { this.hotfixSelectPara = value; }
        }

        /// <summary>
        /// Update at once
        /// </summary>
        public bool UpdateAtOnce
        {
            get { return this.updateAtOnce; }
            set { this.updateAtOnce = value; }
        }

        /// <summary>
        /// Mode
        /// </summary>
        public int Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        /// <summary>
        /// Hotfix options
        /// </summary>
        public HotfixOption Hotfixoption
        {
            get { return this.hotfixoption; }
            set { this.hotfixoption = value; }
        }
    }
}
