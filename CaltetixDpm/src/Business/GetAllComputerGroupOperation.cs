/*
 * Builds the list of all computer groups in two stages: it fetches every group name through
 * GetAllGroupAndScenarioNamesOperation, then runs one GetGroupOperation per name. Names whose
 * lookup yields no IGroupInfo are skipped, so the list can be shorter than the name array; N
 * groups cost N + 1 nested operations.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetAllComputerGroupOperation : Operation
    {
        private IList<IGroupInfo> _result;

        public GetAllComputerGroupOperation()
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
            _result = new List<IGroupInfo>();
        }

        protected override void Do()
        {
            GroupAndScenarioNames names = Batch(new GetAllGroupAndScenarioNamesOperation()) as GroupAndScenarioNames;
            if (names != null)
            {
                string[] groupNames = names.GroupNames;
                // Either null check leaves the result as the empty list created in the
                // constructor.
                if (groupNames != null)
                {
                    foreach (string groupName in groupNames)
                    {
                        IGroupInfo groupInfo = Batch(new GetGroupOperation(groupName)) as IGroupInfo;
                        if (groupInfo != null)
                        {
                            _result.Add(groupInfo);
                        }
                    }
                }
            }
        }

        public override object Result
        {
            get
            {
                return _result;
            }
        }
    }
}
