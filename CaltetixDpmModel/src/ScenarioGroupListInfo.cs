/*
 * The direct subgroups of a scenario group, with the group's name and its parent. The list is
 * created here and filled by the caller.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Scenario group list
    /// </summary>
    public class ScenarioGroupListInfo
    {
        private string parentGroupId;
        private string parentGroupName;
        private string groupName;
        private List<IScenarioGroupInfo> scenarioGroupList;

        /// <summary>
        /// Constructor
        /// </summary>
        public ScenarioGroupListInfo()
        {
            this.parentGroupId = "";
            this.parentGroupName = "";
            this.groupName = "";
            this.scenarioGroupList = new List<IScenarioGroupInfo>();
        }

        /// <summary>
        /// Parent group id
        /// </summary>
        public string ParentGroupId
        {
            get { return this.parentGroupId; }
            set { this.parentGroupId = value; }
        }

        /// <summary>
        /// Parent group name
        /// </summary>
        public string ParentGroupName
        {
            get { return this.parentGroupName; }
            set { this.parentGroupName = value; }
        }

        /// <summary>
        /// Group name
        /// </summary>
        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }

        /// <summary>
        /// Subgroups
        /// </summary>
        public List<IScenarioGroupInfo> ScenarioGroupList
        {
            get { return this.scenarioGroupList; }
            set { this.scenarioGroupList = value; }
        }
    }
}
