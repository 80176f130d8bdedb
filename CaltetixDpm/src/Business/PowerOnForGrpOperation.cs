/*
 * Sends a power-on request for a group by id, along with a ReflectSign value. The constructor sets
 * the update-privilege flag and the modify mask. Do fills a PowerOnForGrpCommand with the
 * inherited ManagerInfo, the id and the sign, then sends it without reading a reply.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business]  Operation to PowerOnForGrpOperation.
    /// </summary>
    internal class PowerOnForGrpOperation : Operation
    {
        #region Construction
        /// <summary>
        ///  PowerOnForGrpOperation
        /// </summary>
        /// <param name="GroupId"></param>
        /// <param name="reflectSign"></param>
        public PowerOnForGrpOperation(string GroupId, ReflectSign reflectSign)
        {
            this.IsRequireUpdatePrivilege = true;
            // Both modify flags are OR-ed into one int mask.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            this._GroupId = GroupId;
            this._reflectSign = reflectSign;
        }
        #endregion

        #region Override Block
        /// <summary>
        ///  PowerOnForGrpOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            PowerOnForGrpCommand command = new PowerOnForGrpCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendGroupId = this._GroupId;
            // The sign goes out unchanged and the group id is not checked for null.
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
        ///  reflectSign
        /// </summary>
        private ReflectSign _reflectSign;
        #endregion

    }
}
