/*
 * Sends a power-off request for a group, identified by group id together with a ReflectSign value
 * that is passed through unchanged. The constructor sets the modify permission mask and the
 * update-privilege flag. Do builds and sends a PowerOffForGrpCommand and keeps no reply.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business]  Operation to PowerOffForGrpOperation.
    /// </summary>
    internal class PowerOffForGrpOperation : Operation
    {
        #region Construction

        /// <summary>
        ///  Construction  PowerOffForGrpOperation
        /// </summary>
        /// <param name="GroupId"></param>
        /// <param name="reflectSign"></param>
        public PowerOffForGrpOperation(string GroupId, ReflectSign reflectSign)
        {
            this.IsRequireUpdatePrivilege = true;
            // Uses the same mask as the group-editing operations, with both modify flags OR-ed
            // together.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            this._GroupId = GroupId;
            this._reflectSign = reflectSign;
        }

        #endregion

        #region Override Block

        /// <summary>
        ///  class PowerOffForGrpOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            PowerOffForGrpCommand command = new PowerOffForGrpCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendGroupId = this._GroupId;
            // ReflectSign is forwarded as is; nothing in this class branches on it.
            command.SendReflectSign = this._reflectSign;
            ProtocolProcessor.SendCommand(command);
        }

        #endregion

        #region PRIVATE VARIABLES
        /// <summary>
        ///  GroupId
        /// </summary>
        private string _GroupId;
        /// <summary>
        ///  ReflectSign
        /// </summary>
        private ReflectSign _reflectSign;
        #endregion

    }


}
