/*
 * Collects the details of every scenario: it reads all scenario names, then runs one
 * GetScenarioInfoOperation per name, skipping names that yield no IScenarioInfo. A missing name
 * object or name array leaves the result empty.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetAllScenarioInfosOperation : Operation
    {
        private List<IScenarioInfo> _result;

        public GetAllScenarioInfosOperation()
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
            _result = new List<IScenarioInfo>();
        }

        protected override void Do()
        {
            GroupAndScenarioNames names = Batch(new GetAllGroupAndScenarioNamesOperation()) as GroupAndScenarioNames;
            if (names != null && names.ScenarioNames != null)
            {
                foreach (string scenarioName in names.ScenarioNames)
                {
                    // Passes string.Empty where GetAllInfoOperation passes "0" for the same
                    // argument.
                    IScenarioInfo info = Batch(new GetScenarioInfoOperation(scenarioName, string.Empty)) as IScenarioInfo;
                    if (info != null)
                    {
                        _result.Add(info);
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
