/*
 * Fetches one page of the scenarios held directly in a scenario group. The constructor captures
 * the group id, the begin row, the sort key and the row count. Do copies these into a
 * GetDirectScenarioOfScenarioGroupCommand, sends it and keeps the ScenarioListInfo it receives,
 * which Result returns. A missing list is replaced by an empty ScenarioListInfo, so after Do the
 * result is never null.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///  [Business] Operation to get the direct scenarios of a scenario group.
    /// </summary>
    internal class GetDirectScenarioOfScenarioGroupOperation : Operation
    {
        #region Constructor

        /// <summary>
        ///  Constructor of GetDirectScenarioOfScenarioGroupOperation.
        /// </summary>
        /// <param name="groupId">Scenario Group ID.</param>
        /// <param name="num">Begin row.</param>
        /// <param name="key">Sort key.</param>
        /// <param name="count">Acquisition quantity.</param>
        public GetDirectScenarioOfScenarioGroupOperation(string groupId, int num, int key, int count)
        {
            // The mask is read-only: the two read flags are OR-ed into one int, so it carries both
            // bits.
            this.ExecutePermissions = (int)Operator.ReadDirectGroup | (int)Operator.ReadGroup;
            this._groupId = groupId;
            this._num = num;
            this._key = key;
            this._count = count;
        }

        #endregion

        #region Operation Override methods.

        protected override void Do()
        {
            // Sends command.
            GetDirectScenarioOfScenarioGroupCommand command = new GetDirectScenarioOfScenarioGroupCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendGroupId = this._groupId;
            // The paging and sort arguments are passed through unchanged. Nothing here tests num,
            // key or count for range.
            command.SendNum = this._num;
            command.SendKey = this._key;
            command.SendCount = this._count;
            ProtocolProcessor.SendCommand(command);

            // Parse command result.
            if (command.RecScenarioListInfo != null)
            {
                this._result = command.RecScenarioListInfo;
            }
            else
            {
                // An empty ScenarioListInfo stands in for a null reply, so callers can use the
                // result without a null check. The warning below records that this case happened.
                this._result = new ScenarioListInfo();

                // Log trace.
                DpmLog.Trace.WarnFormat("Receive RecScenarioList is null. : {0}.Do", this.GetType().Name);
            }
        }

        public override object Result
        {
            get
            {
                // Returns null until Do has run, because the field starts as null.
                return this._result;
            }
        }

        #endregion

        #region Private members.

        private ScenarioListInfo _result = null;
        private string _groupId;
        private int _num;
        private int _key;
        private int _count;

        #endregion
    }
}
