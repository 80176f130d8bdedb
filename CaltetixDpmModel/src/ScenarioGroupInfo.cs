/*
 * Describes one scenario group: its name and id, its parent's id and name, and two independent
 * pairs of scenario and subgroup counts. Groups sort by name through CompareTo, so arrays and
 * lists of them can be ordered with the standard sort methods.
 */
using System;
using System.Xml.Serialization;

namespace Caltetix.Dpm.Model
{
    public class ScenarioGroupInfo : IScenarioGroupInfo, IComparable
    {
        private string groupName;
        /// <summary>
        /// シナリオグループの名前
        /// </summary>
        public string GroupName
        {
            set
            {
                groupName = value;
            }
            get
            {
                return groupName;
            }
        }

        /// <summary>
        /// Ids are strings. A new group starts with "-1" for both its own id and its parent id,
        /// while ParentGroupName is an auto-property left null.
        /// </summary>
        private string groupId;
        /// <summary>
        /// グループのID
        /// </summary>
        public string GroupId
        {
            set
            {
                groupId = value;
            }
            get
            {
                return groupId;
            }
        }

        private int scenarioCount;
        /// <summary>
        /// 該当グループ内のシナリオ数
        /// </summary>
        public int ScenarioCount
        {
            set
            {
                scenarioCount = value;
            }
            get
            {
                return scenarioCount;
            }
        }

        private int subGroupCount;
        /// <summary>
        /// 該当グループのサブグループ数
        /// </summary>
        public int SubGroupCount
        {
            set
            {
                subGroupCount = value;
            }
            get
            {
                return subGroupCount;
            }
        }

        /// <summary>
        /// Set independently of ScenarioCount; nothing in this class derives one count from the
        /// other.
        /// </summary>
        private int directScenarioCount;
        /// <summary>
        /// 該当グループ内のシナリオ数
        /// </summary>
        public int DirectScenarioCount
        {
            set
            {
                directScenarioCount = value;
            }
            get
            {
                return directScenarioCount;
            }
        }

        private int directSubGroupCount;
        /// <summary>
        /// 該当グループのサブグループ数
        /// </summary>
        public int DirectSubGroupCount
        {
            set
            {
                directSubGroupCount = value;
            }
            get
            {
                return directSubGroupCount;
            }
        }

        public string ParentGroupName { get; set; }

        private string parentGroupId;
        /// <summary>
        /// 該当グループの親グループ
        /// </summary>
        public string ParentGroupId
        {
            set
            {
                parentGroupId = value;
            }
            get
            {
                return parentGroupId;
            }
        }

        /// <summary>
        /// A new group has an empty name and all four counts at 0.
        /// </summary>
        public ScenarioGroupInfo()
        {
            this.groupName = string.Empty;
            this.groupId = "-1";
            this.scenarioCount = 0;
            this.subGroupCount = 0;
            this.directScenarioCount = 0;
            this.directSubGroupCount = 0;
            this.parentGroupId = "-1";
        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Accepts any IScenarioGroupInfo, not only this class. A null argument or any other
            // type falls through to the ArgumentException below.
            IScenarioGroupInfo data = obj as IScenarioGroupInfo;
            if (data != null)
            {
                // Compares names ordinally, ignoring case. For example, "alpha" against "Beta"
                // compares as "ALPHA" and "BETA" and returns a negative value, "Beta" against
                // "BETA" returns 0, and a null name sorts before any non-null name.
                return string.Compare(this.GroupName, data.GroupName, StringComparison.OrdinalIgnoreCase);
            }
            //無効なキャストの場合は、予期する事
            throw new ArgumentException();
        }
    }
}
