/*
 * Builds a flat, depth-first list of every computer group by asking the manager for direct
 * children, one level at a time, through child GetDirectGrpOfCMPGrpOperation runs. Each group is
 * followed by all of its descendants. It needs no update lock ID and accepts callers whose
 * permission bits fit within 28.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///GetAllCMPGroupForTreeOperationクラス
    /// </summary>
    internal class GetAllCMPGroupForTreeOperation : Operation
    {
        private IList<IGroupInfo> _result;
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetAllCMPGroupForTreeOperation()
        {
            this.ExecutePermissions = Permissions.AllUser;

            _result = new List<IGroupInfo>();
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            // An empty parent ID requests the top level. The child operation's Result is never
            // null, so the loop needs no null check.
            IList<IGroupInfo> groupList = this.Batch(new GetDirectGrpOfCMPGrpOperation(string.Empty)) as IList<IGroupInfo>;
            
            //一階層目
            foreach (IGroupInfo group in groupList)
            {
                group.ParentGroupName = string.Empty;
                _result.Add(group);

                // Groups that report no direct subgroups cost no extra request. Example: a top
                // group A with one child B gives [A with empty parent, B with parent A].
                if (group.DirectSubGrpCount != 0)
                {
                    this.AddSubGroup(group.Name);
                }
            }
        }

        private void AddSubGroup(string parentGroup)
        {
            // Passes the parent's Name as the child's parent ID. Each tree level adds one child
            // call and one level of recursion.
            IList<IGroupInfo> groupList = this.Batch(new GetDirectGrpOfCMPGrpOperation(parentGroup)) as IList<IGroupInfo>;

            foreach (IGroupInfo group in groupList)
            {
                group.ParentGroupName = parentGroup;
                _result.Add(group);

                if (group.DirectSubGrpCount != 0)
                {
                    this.AddSubGroup(group.Name);
                }
            }

        }


        /// <summary>
        /// Resultプロパティ
        /// </summary>
        public override object Result
        {
            get { return _result; }
        }
    }
}
