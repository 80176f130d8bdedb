/*
 * Sends one group record to the manager as an add-group command. As a mutating request it needs
 * the update lock ID and accepts web console callers whose permission bits fit within 12.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///AddGroupDataOperationクラス
    /// </summary>
    internal class AddGroupDataOperation : Operation
    {
        private IGroupInfo groupInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="GroupInfo">グループ情報</param>
        public AddGroupDataOperation(IGroupInfo GroupInfo)
        {
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = Permissions.Administrator | Permissions.PowerUser;

            this.groupInfo = GroupInfo;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            AddGroupDataCommand cmd = new AddGroupDataCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendGroupInfo = groupInfo;
            // Result stays null, so callers learn of a failure only through the exception Work
            // raises.
            this.ProtocolProcessor.SendCommand(cmd);
        }
    }
}
