/*
 * Moves a set of computers from a source group to a destination group path on the server. The
 * constructor records the source group id, the destination path, the computer list and delflag,
 * then sets the modify permission mask and the update-privilege flag. Do packs these into a
 * MoveComputerCommand and sends it. Nothing is read back, so there is no Result override.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business]  Operation to MoveComputerOperation.
    /// </summary>
    internal class MoveComputerOperation : Operation
    {
        #region Constructor
        /// <summary>
        /// Constructor of MoveComputerOperation.
        /// </summary>
        /// <param name="GroupId">groupId.</param>
        /// <param name="destGroupPath">destPath.</param>
        /// <param name="computers">computers.</param>
        /// <param name="delflag">delflag.</param>
        public MoveComputerOperation(string GroupId, string destGroupPath, IList<ComputerIdentifier> computers,bool delflag)
        {
            this.IsRequireUpdatePrivilege = true;
            // for target Management.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            // The source is given by id but the destination by path. The two are sent in separate
            // command fields and are not checked against each other here.
            this._groupId=GroupId;
            this._destGroupPath = destGroupPath;
            // The computer list is held by reference. An empty or null list is not rejected here.
            this._computerList = computers;
            // delflag is forwarded unchanged as SendDelFlag; this class does not branch on it.
            this._delflag = delflag;
        }

        #endregion

        #region Override Block
        /// <summary>
        ///  class MoveComputerOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            MoveComputerCommand command = new MoveComputerCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendComputers = this._computerList;
            command.SendGroupId = this._groupId;
            command.SendDestGroupPath = this._destGroupPath;
            command.SendDelFlag = this._delflag;
            ProtocolProcessor.SendCommand(command);

        }

        #endregion
        #region PRIVATE VARIABLES

        /// <summary>
        /// groupId
        /// </summary>
        private string _groupId;
        /// <summary>
        /// groupPath
        /// </summary>
        private string _destGroupPath;
        /// <summary>
        /// computers
        /// </summary>
        private IList<ComputerIdentifier> _computerList;
        /// <summary>
        ///  delflag
        /// </summary>
        private bool _delflag;
        #endregion

    }
}
