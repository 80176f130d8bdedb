/*
 * Applies one NetworkInfo to a group. The constructor stores the group id, a ReflectSign value and
 * the network settings. Do sends them in a SetNetInfoForGrpCommand, where the ReflectSign goes out
 * as SendSetForObjectOfGrp. No reply is read.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business]  Operation to SetNetInfoForGrpOperation.
    /// </summary>
    internal class SetNetInfoForGrpOperation : Operation
    {
        #region Construction

        /// <summary>
        ///  Construction  SetNetInfoForGrpOperation
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="setForObjectOfGrp"></param>
        /// <param name="Network"></param>
        public SetNetInfoForGrpOperation(string groupId, ReflectSign setForObjectOfGrp, NetworkInfo Network)
        {
            this._groupId = groupId;
            // The ReflectSign parameter is named setForObjectOfGrp here and keeps that name on the
            // command side.
            this._setForObjectOfGrp = setForObjectOfGrp;
            this._networkInfo = Network;
            // Followed by the modify mask, the same as the other group-changing operations.
            this.IsRequireUpdatePrivilege = true;
            // for target Management.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
        }

        #endregion

        #region Override Block

        /// <summary>
        ///  class SetNetInfoForGrpOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            SetNetInfoForGrpCommand command = new SetNetInfoForGrpCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendGroupId = this._groupId;
            command.SendSetForObjectOfGrp = this._setForObjectOfGrp;
            // NetworkInfo is sent by reference exactly as the caller built it; nothing here copies
            // or checks it.
            command.SendNetworkInfo = this._networkInfo;
            ProtocolProcessor.SendCommand(command);
        }
        #endregion

        #region PRIVATE VARIABLES
        /// <summary>
        ///  groupId
        /// </summary>
        private string _groupId;
        /// <summary>
        ///  setForObjectOfGrp
        /// </summary>
        private ReflectSign _setForObjectOfGrp;
        /// <summary>
        ///   networkInfo
        /// </summary>
        private NetworkInfo _networkInfo;
        #endregion

    }
}
