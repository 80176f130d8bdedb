/*
 * Fetches the scenario groups directly under one scenario group and exposes them as a
 * ScenarioGroupListInfo. It needs no update lock ID and accepts callers whose permission bits fit
 * within 28.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///GetDirectGroupOfScenarioGroupOperationクラス
    /// </summary>
    internal class GetDirectGroupOfScenarioGroupOperation : Operation
    {
        private ScenarioGroupListInfo _result;
        private string _groupId;

        /// <summary>
        /// コンストラクタ
        /// </summary>
		/// <param name="groupId">ID</param>
		public GetDirectGroupOfScenarioGroupOperation(string groupId)
        {
            this.ExecutePermissions = Permissions.AllUser;

			_groupId = groupId;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            GetDirectGroupOfScenarioGroupCommand cmd = new GetDirectGroupOfScenarioGroupCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            // The ID is forwarded unchanged; nothing here treats an empty ID specially.
            cmd.SendGroupId = _groupId;
			this.ProtocolProcessor.SendCommand(cmd);
            // A missing reply becomes an empty ScenarioGroupListInfo with a warning, so Result is
            // non-null after Do.
            if (cmd.RecScenarioGoupList != null)
            {
                _result = cmd.RecScenarioGoupList;
            }
            else
            {
                _result = new ScenarioGroupListInfo();
                DpmLog.Trace.WarnFormat("Receive RecScenarioGoupList is null. : {0}.Do", this.GetType().Name);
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
