/*
 * Deletes one scenario group by ID through a single command. It is a mutating request that needs
 * the update lock ID and permission bits within 12.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///DeleteScenarioGroupOperationクラス
    /// </summary>
    internal class DeleteScenarioGroupOperation : Operation
    {
        private string _groupId = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="groupId">削除するシナリオグループのid</param>
        public DeleteScenarioGroupOperation(string groupId)
        {
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = Permissions.Administrator | Permissions.PowerUser;

            // Replaces the empty-string default; a null argument is passed on as null.
            _groupId = groupId;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            DeleteScenarioGroupCommand cmd = new DeleteScenarioGroupCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendGroupId = _groupId;

            this.ProtocolProcessor.SendCommand(cmd);
        }
    }
}
