/*
 * Sends a group's auto-update time setting to the manager together with a reflect sign. It is a
 * mutating request that needs the update lock ID and permission bits within 12.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///AUTimeSetForGrpOperationクラス
    /// </summary>
    internal class AUTimeSetForGrpOperation : Operation
    {
        private string _groupId;
        private ReflectSign _reflectSign;
        private AutoUpdateTimeSetting _auTimeSetting;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="GroupId">GroupId</param>
        /// <param name="reflectSign">Sign</param>
        /// <param name="auTimeSetting">AutoUpdateTimeSetting</param>
        public AUTimeSetForGrpOperation(string GroupId,
                                        ReflectSign reflectSign,
                                        AutoUpdateTimeSetting auTimeSetting)
        {
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = Permissions.Administrator | Permissions.PowerUser;

            // Stored as given with no null or range checks, so the command receives exactly what
            // the caller passed.
            _groupId = GroupId;
            _reflectSign = reflectSign;
            _auTimeSetting = auTimeSetting;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            AUTimeSetForGrpCommand cmd = new AUTimeSetForGrpCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendGroupId = _groupId;
            cmd.SendReflectSign = _reflectSign;
            cmd.SendAuTimeSetting = _auTimeSetting;
            // No reply data is kept; Result remains the base null.
            this.ProtocolProcessor.SendCommand(cmd);
        }
    }
}
