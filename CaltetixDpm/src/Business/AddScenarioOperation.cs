/*
 * Adds one scenario on the management server with an AddScenarioInfoCommand; like the scenario
 * update it needs GroupWrite and the update lock. Nothing is read back.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// シナリオを追加する
    /// </summary>
    internal class AddScenarioOperation : Operation
    {
        private IScenarioInfo _scenario;

        public AddScenarioOperation(IScenarioInfo scenario)
        {
            IsRequireUpdatePrivilege = true;
            ExecutePermissions = (int)Permission.GroupWrite;
            _scenario = scenario;
        }

        protected override void Do()
        {
            AddScenarioInfoCommand command = new AddScenarioInfoCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendSceanrioInfo = _scenario;
            ProtocolProcessor.SendCommand(command);
        }
    }
}
