/*
 * Carries two string arrays, group names and scenario names. Both start as empty arrays, so
 * callers can read Length on a new object without a null check. Nothing pairs the two arrays by
 * index or requires them to have equal lengths.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// グループとシナリオ名称
    /// </summary>
    [System.Serializable]
    public class GroupAndScenarioNames
    {
        private string[] groupNames;
        private string[] scenarioNames;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GroupAndScenarioNames()
        {
            this.groupNames = new string[0];
            this.scenarioNames = new string[0];
        }

        /// <summary>
        /// グループ名の配列
        /// </summary>
        public string[] GroupNames
        {
            get { return this.groupNames; }
            set { this.groupNames = value; }
        }

        /// <summary>
        /// シナリオ名称の配列
        /// </summary>
        public string[] ScenarioNames
        {
            get { return this.scenarioNames; }
            set { this.scenarioNames = value; }
        }
    }
}
