/*
 * Moves named scenarios from a source scenario group to a destination group. The constructor takes
 * the destination id first, then the source id, then the scenario names. Do sends all three in a
 * MoveScenarioCommand with the inherited ManagerInfo. Nothing is read back.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business] Operation to move scenarios between scenario groups.
    /// </summary>
    internal class MoveScenarioOperation : Operation
    {
        #region Construction

        /// <summary>
        ///  Constructor of MoveScenarioOperation.
        /// </summary>
        /// <param name="destGroupId"></param>
        /// <param name="sourGroupId"></param>
        /// <param name="scenarioNameList"></param>
        public MoveScenarioOperation(string destGroupId, string sourGroupId, IList<string> scenarioNameList)
        {
            this.IsRequireUpdatePrivilege = true;
            // for target Management.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            // The argument order is destination before source. Swapping them at a call site still
            // compiles, because both are strings.
            this._destGroupId = destGroupId;
            this._sourGroupId = sourGroupId;
            // The name list is held by reference and sent as is; an empty or null list is not
            // rejected here.
            this._scenarioNameList = scenarioNameList;
        }

        #endregion

        #region Override
        /// <summary>
        ///  MoveScenarioOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            MoveScenarioCommand command = new MoveScenarioCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendDestGroupId = this._destGroupId;
            command.SendSourGroupId = this._sourGroupId;
            command.SendScenarioNameList = this._scenarioNameList;
            // No reply field is read after the send.
            ProtocolProcessor.SendCommand(command);
        }

        #endregion

        #region PRIVATE VARIABLES

        /// <summary>
        ///  destGroupId
        /// </summary>
        private string _destGroupId;
        /// <summary>
        ///  sourGroupId
        /// </summary>
        private string _sourGroupId;
        /// <summary>
        ///  scenarioNameList
        /// </summary>
        private IList<string> _scenarioNameList;

        #endregion
    }
}
