/*
 * Progress of the scenario running on a computer: overall percent, current and total
 * phase, and current and total scenario. All counters start at 0.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Scenario progress
    /// </summary>
    [System.Serializable]
    public class ScenarioProgressInfo
    {
        private int scenarioProgress;
        private int scenarioPhaseCur;
        private int scenarioPhaseAll;
        private int scenarioCur;
        private int scenarioAll;

        /// <summary>
        /// Constructor
        /// </summary>
        public ScenarioProgressInfo()
        {
            this.scenarioProgress = 0;
            this.scenarioPhaseCur = 0;
            this.scenarioPhaseAll = 0;
            this.scenarioCur = 0;
            this.scenarioAll = 0;
        }

        /// <summary>
        /// Progress (percent)
        /// </summary>
        public int ScenarioProgress
        {
            get { return this.scenarioProgress; }
            set { this.scenarioProgress = value; }
        }

        /// <summary>
        /// Current phase
        /// </summary>
        public int ScenarioPhaseCur
        {
            get { return this.scenarioPhaseCur; }
            set { this.scenarioPhaseCur = value; }
        }

        /// <summary>
        /// Number of phases
        /// </summary>
        public int ScenarioPhaseAll
        {
            get { return this.scenarioPhaseAll; }
            set { this.scenarioPhaseAll = value; }
        }

        /// <summary>
        /// Current scenario
        /// </summary>
        public int ScenarioCur
        {
            get { return this.scenarioCur; }
            set { this.scenarioCur = value; }
        }

        /// <summary>
        /// Number of scenarios
        /// </summary>
        public int ScenarioAll
        {
            get { return this.scenarioAll; }
            set { this.scenarioAll = value; }
        }
    }
}
