/*
 * Sends an SnrStopForGrpCommand for a group id and ReflectSign value. It mirrors
 * SnrExecForGrpOperation in permissions and data. Do fills the command with the inherited
 * ManagerInfo and both stored values, sends it and keeps no reply.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business] Operation to SnrStopForGrpOperation.
    /// </summary>
    internal class SnrStopForGrpOperation : Operation
    {
        #region Construction

        /// <summary>
        ///  Construction  SnrStopForGrpOperation
        /// </summary>
        /// <param name="GroupId"></param>
        /// <param name="reflectSign"></param>
        public SnrStopForGrpOperation(string GroupId, ReflectSign reflectSign)
        {
            this.IsRequireUpdatePrivilege = true;
            // Same OR-ed modify mask as the other group operations.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            this._GroupId = GroupId;
            this._reflectSign = reflectSign;
        }

        #endregion

        #region Override

        /// <summary>
        ///  class SnrStopForGrpOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            SnrStopForGrpCommand command = new SnrStopForGrpCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendGroupId = this._GroupId;
            command.SendReflectSign = this._reflectSign;
            // A null group id is passed through; no check happens here.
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
