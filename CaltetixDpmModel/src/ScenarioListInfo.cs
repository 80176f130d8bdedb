/*
 * A page of the scenarios of a scenario group with the total and page counts. The list is
 * created here and filled by the caller.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Scenario list
    /// </summary>
    public class ScenarioListInfo
    {
        private int countAll;
        private int countPage;
        private List<IScenarioInfo> scenarioList;

        /// <summary>
        /// Constructor
        /// </summary>
        public ScenarioListInfo()
        {
            this.countAll = 0;
            this.countPage = 0;
            this.scenarioList = new List<IScenarioInfo>();
        }

        /// <summary>
        /// Total count
        /// </summary>
        public int CountAll
        {
            get { return this.countAll; }
            set { this.countAll = value; }
        }

        /// <summary>
        /// Count of the page
        /// </summary>
        public int CountPage
        {
            get { return this.countPage; }
            set { this.countPage = value; }
        }

        /// <summary>
        /// Scenarios
        /// </summary>
        public List<IScenarioInfo> ScenarioList
        {
            get { return this.scenarioList; }
            set { this.scenarioList = value; }
        }
    }
}
