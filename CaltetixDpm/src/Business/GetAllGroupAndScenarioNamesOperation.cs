/*
 * Fetches all group and scenario names with one command and returns them in a fresh
 * GroupAndScenarioNames. Each null array in the reply is replaced by an empty one with a warning,
 * so callers can iterate the arrays directly. If the whole reply is null, only a warning is logged
 * and the fresh object is returned as constructed.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetAllGroupAndScenarioNamesOperation : Operation
    {
        /// <summary>
        /// Null until Do runs; each Do replaces it with a new object.
        /// </summary>
        private GroupAndScenarioNames groupAndScenrio;

        public GetAllGroupAndScenarioNamesOperation()
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
        }

        protected override void Do()
        {
            GetAllGroupNameCommand command = new GetAllGroupNameCommand();
            // Created before the reply is examined, so even a null reply leaves a non-null result
            // object.
            groupAndScenrio = new GroupAndScenarioNames();

            command.ManagerInfo = this.ManagerInfo;

            ProtocolProcessor.SendCommand(command);
            if (command.RecGroupAndScenarioNames != null)
            {
                if (command.RecGroupAndScenarioNames.GroupNames != null)
                {
                    groupAndScenrio.GroupNames = command.RecGroupAndScenarioNames.GroupNames;
                }
                else
                {
                    groupAndScenrio.GroupNames = new string[0];
                    DpmLog.Trace.WarnFormat("Receive RecGroupAndScenarioNames's GroupNames is null. : {0}.Do", this.GetType().Name);
                }
                if (command.RecGroupAndScenarioNames.ScenarioNames != null)
                {
                    groupAndScenrio.ScenarioNames = command.RecGroupAndScenarioNames.ScenarioNames;
                }
                else
                {
                    groupAndScenrio.ScenarioNames = new string[0];
                    DpmLog.Trace.WarnFormat("Receive RecGroupAndScenarioNames's ScenarioNames is null. : {0}.Do", this.GetType().Name);
                }
            }
            else
            {
                // Here the arrays keep whatever GroupAndScenarioNames starts with; callers such as
                // GetAllScenarioInfosOperation check the arrays for null before iterating.
                DpmLog.Trace.WarnFormat("Receive RecGroupAndScenarioNames is null. : {0}.Do", this.GetType().Name);
            }
        }

        public override object Result
        {
            get
            {
                return groupAndScenrio;
            }
        }
    }
}
