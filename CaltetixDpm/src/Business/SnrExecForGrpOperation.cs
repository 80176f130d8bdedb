/*
 * Sends an SnrExecForGrpCommand for a group, identified by id together with a ReflectSign value.
 * The constructor sets the update-privilege flag and the modify mask. Do copies the inherited
 * ManagerInfo, the id and the sign into the command and sends it, without reading a reply.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business]  Operation to SnrExecForGrpOperation.
    /// </summary>
    internal class SnrExecForGrpOperation : Operation
    {
        #region Construction

        /// <summary>
        ///  Construction  SnrExecForGrpOperation
        /// </summary>
        /// <param name="GroupId"></param>
        /// <param name="reflectSign"></param>
        public SnrExecForGrpOperation(string GroupId, ReflectSign reflectSign)
        {
            this.IsRequireUpdatePrivilege = true;
            // for target Management.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            this._GroupId = GroupId;
            this._reflectSign = reflectSign;

        }

        #endregion

        #region Override Block
        /// <summary>
        ///  SnrExecForGrpOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            SnrExecForGrpCommand command = new SnrExecForGrpCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendGroupId = this._GroupId;
            command.SendReflectSign = this._reflectSign;
            // Neither value is checked before sending, and nothing is read afterwards.
            ProtocolProcessor.SendCommand(command);
        }

        #endregion

        #region PRIVATE VARIABLES
        /// <summary>
        ///  GroupId
        /// </summary>
        private string _GroupId;
        /// <summary>
        ///  reflectSign
        /// </summary>
        private ReflectSign _reflectSign;
        #endregion

    }
}
