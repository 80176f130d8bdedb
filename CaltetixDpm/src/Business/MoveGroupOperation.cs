/*
 * Moves a group from one path to another. Do sends a MoveGroupCommand carrying both paths and the
 * inherited ManagerInfo. Both paths are stored as given and sent without validation, and nothing
 * is read back.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///  [Business] Operation to move group.
    /// </summary>
    internal class MoveGroupOperation : Operation
    {
        #region Constructors

        /// <summary>
        ///  Constructor of MoveGroupOperation.
        /// </summary>
        /// <param name="sourcePath">sourcePath.</param>
        /// <param name="destPath">destPath.</param>
        public MoveGroupOperation(string sourcePath, string destPath)
        {
            // Set together with the two modify flags OR-ed into the mask below.
            this.IsRequireUpdatePrivilege = true;
            // for target Management.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            // Both the source and the destination are paths here. MoveComputerOperation, by
            // contrast, names its source group by id.
            this._sourceGroupPath = sourcePath;
            this._destGroupPath = destPath;
        }

        #endregion

        #region Override methods

        protected override void Do()
        {
            MoveGroupCommand command = new MoveGroupCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendSourceGroupPath = this._sourceGroupPath;
            command.SendDestGroupPath = this._destGroupPath;
            // No reply is kept, and the class has no Result override.
            ProtocolProcessor.SendCommand(command);
        }

        #endregion

        #region Private fields

        /// <summary>
        ///  Move source groupPath.
        /// </summary>
        private string _sourceGroupPath;
        /// <summary>
        ///  Move destination groupPath.
        /// </summary>
        private string _destGroupPath;
        #endregion
    }
}
