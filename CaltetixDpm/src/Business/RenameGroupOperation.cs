/*
 * Renames a computer group. The constructor takes the group's current path and its new name, and
 * Do sends both in a RenameGroupCommand with the inherited ManagerInfo. No result is read back,
 * and neither string is checked.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///  [Business] Operation to rename group.
    /// </summary>
    internal class RenameGroupOperation : Operation
    {
        #region Constructors

        /// <summary>
        ///  Constructor of RenameGroupOperation.
        /// </summary>
        /// <param name="groupPath">computer group path.</param>
        /// <param name="newGroupName">new group name.</param>
        public RenameGroupOperation(string groupPath, string newGroupName)
        {
            this.IsRequireUpdatePrivilege = true;
            // for target Management.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            // The old group is addressed by its full path, and the new value is a name alone.
            this._groupPath = groupPath;
            this._newGroupName = newGroupName;
        }

        #endregion

        #region Public methods

        protected override void Do()
        {
            RenameGroupCommand command = new RenameGroupCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendOldGroupPath = this._groupPath;
            command.SendNewGroupName = this._newGroupName;
            // No reply data is read after sending.
            ProtocolProcessor.SendCommand(command);
        }
        #endregion

        #region Private fields

        /// <summary>
        ///  Renamed groupPath.
        /// </summary>
        private string _groupPath;
        /// <summary>
        ///  New group name.
        /// </summary>
        private string _newGroupName;
        #endregion
    }
}
