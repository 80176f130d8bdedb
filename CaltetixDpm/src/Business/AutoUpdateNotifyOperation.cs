/*
 * Sends an auto-update notification aimed either at a group or at a list of computers. It is a
 * mutating request that needs the update lock ID and accepts callers whose permission bits fit
 * within 12.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///AutoUpdateNotifyOperationクラス
    /// </summary>
    internal class AutoUpdateNotifyOperation : Operation
    {
        private bool _groupSelect;
        private List<ComputerIdentifier> _computers;
        private string _groupId;
        private ReflectSign _reflectSign;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="selectGroup">グループ通知</param>
        /// <param name="computers">対象コンピュータ情報のリスト</param>
        /// <param name="groupId">対象グループ</param>
        /// <param name="reflectSign">反映符号</param>
        public AutoUpdateNotifyOperation(bool selectGroup,
                                        List<ComputerIdentifier> computers,
                                        string groupId,
                                        ReflectSign reflectSign)
        {
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = Permissions.Administrator | Permissions.PowerUser;

            // The group ID and the computer list are both kept whatever selectGroup is. The
            // command receives the flag along with both values.
            _groupSelect = selectGroup;
            // Stored by reference, so edits the caller makes to the list before Do runs reach the
            // command.
            _computers = computers;
            _groupId = groupId;
            _reflectSign = reflectSign;

        }

        /// <summary>
        ///  Doメソッド
        /// </summary>
        protected override void Do()
        {
            AutoUpdateNotifyCommand cmd = new AutoUpdateNotifyCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendGroupId = _groupId;
            cmd.SendgroupSelect = _groupSelect;
            cmd.SendComputers = _computers;
            cmd.SendReflectSign = _reflectSign;
            // Nothing from the reply is kept, so a failure surfaces only as an exception from
            // Work.
            this.ProtocolProcessor.SendCommand(cmd);
        }
    }
}
