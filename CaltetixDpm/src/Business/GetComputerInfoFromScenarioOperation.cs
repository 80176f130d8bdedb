/*
 * Asks the manager for the computers attached to one scenario and exposes the list as Result. It
 * needs no update lock ID and accepts callers whose permission bits fit within 28.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///GetComputerInfoFromScenarioOperationクラス
    /// </summary>
    internal class GetComputerInfoFromScenarioOperation : Operation
    {
        private string _scenarioId;
        private IList<IComputerInfo> _result;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="scenarioId">シナリオのId</param>
		public GetComputerInfoFromScenarioOperation(string scenarioId)
        {
            this.ExecutePermissions = Permissions.AllUser;

            this._scenarioId = scenarioId;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
			GetComputerInfoFromScenarioCommand cmd = new GetComputerInfoFromScenarioCommand();
            cmd.ManagerInfo = this.ManagerInfo;
			cmd.SendScenarioId = this._scenarioId;
			this.ProtocolProcessor.SendCommand(cmd);
			// A missing list is replaced with an empty one and logged as a warning, so after Do
			// callers can enumerate Result without a null check.
			if (cmd.RecComputerList != null)
			{
                _result = cmd.RecComputerList;
			}
			else
			{
                _result = new List<IComputerInfo>();
				DpmLog.Trace.WarnFormat("Receive RecComputerList is null. : {0}.Do", this.GetType().Name);
			}

        }

        /// <summary>
        /// Resultプロパティ
        /// </summary>
        public override object Result
        {
            // Null only before Do runs.
            get { return _result; }
        }
    }
}
