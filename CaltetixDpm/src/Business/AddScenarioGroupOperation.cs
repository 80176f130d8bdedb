/*
 * Creates a scenario group under a given parent group on the management server. The constructor
 * stores the new name and the parent id, then sets the permission mask and the update-privilege
 * flag. Do later copies both values, plus the inherited ManagerInfo, into an
 * AddScenarioGroupCommand and sends it. Nothing comes back from the reply.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business]
    ///  Operation to add scenario group.
    /// </summary>
    internal class AddScenarioGroupOperation : Operation
    {
        #region Constructors

        /// <summary>
        ///  Constructor of AddScenarioGroupOperation.
        /// </summary>
        /// <param name="groupName">New scenario group name.</param>
        /// <param name="parentGroupId">parent scenario group id.</param>
        public AddScenarioGroupOperation(string groupName, string parentGroupId)
        {
            this.IsRequireUpdatePrivilege = true;
            // for target Management.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            // Both values are stored exactly as given. Neither is checked for null or empty text
            // here, so whatever the caller passes is what gets sent.
            this._groupName = groupName;
            this._parentGroupId = parentGroupId;
        }

        #endregion

        #region Public methods

        protected override void Do()
        {
            AddScenarioGroupCommand command = new AddScenarioGroupCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendGroupName = this._groupName;
            command.SendParentGroupId = this._parentGroupId;
            // No reply field is read after the send, and the class has no Result override.
            ProtocolProcessor.SendCommand(command);
        }
        #endregion

        #region Private fields

        /// <summary>
        ///  New scenarioGroup name.
        /// </summary>
        private string _groupName;
        /// <summary>
        ///  Parent scenarioGroup id.
        /// </summary>
        private string _parentGroupId;

        #endregion
    }
}
