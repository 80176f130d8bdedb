/*
 * Renames a scenario group on the server. The constructor keeps the group id and the new name. Do
 * sends them in an UpdateScenarioGroupCommand, with the id as SendOldId and the name as
 * SendNewName. Nothing is read back.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business] Operation to update scenario group.
    /// </summary>
    internal class UpdateScenarioGroupOperation : Operation
    {
        #region Construction

        /// <summary>
        ///  Construction of UpdateScenarioGroupOperation.
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="newName"></param>
        public UpdateScenarioGroupOperation(string groupId, string newName)
        {
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            // Scenario groups are addressed by id here. Computer groups in RenameGroupOperation
            // are addressed by path instead.
            this._oldId = groupId;
            this._newName = newName;
        }

        #endregion

        #region Override Block

        /// <summary>
        ///  class UpdateScenarioGroupOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            UpdateScenarioGroupCommand command = new UpdateScenarioGroupCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendOldId = this._oldId;
            command.SendNewName = this._newName;
            // No reply data is kept.
            ProtocolProcessor.SendCommand(command);
        }

        #endregion

        #region PRIVATE VARIABLES

        /// <summary>
        ///  SendOldId
        /// </summary>
        private string _oldId;
        /// <summary>
        ///  New group name
        /// </summary>
        private string _newName;
        #endregion

    }
}
