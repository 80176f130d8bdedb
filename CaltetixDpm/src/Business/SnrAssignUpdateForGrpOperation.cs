/*
 * Updates a scenario assignment for a group, using a group id, a ReflectSign, a scenario name, an
 * int schedule value and a schedule time string. Do sends only when a group id is present, and it
 * turns a null scenario name into an empty string before sending. Without a group id it returns
 * without sending and without raising an error.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business] Operation to SnrAssignUpdateForGrpOperation.
    /// </summary>
    internal class SnrAssignUpdateForGrpOperation : Operation
    {
        #region Construction

        /// <summary>
        ///  Construction  SnrAssignUpdateForGrpOperation
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="reflectSign"></param>
        /// <param name="scenarioName"></param>
        /// <param name="scenarioSchedule"></param>
        /// <param name="scheduleTime"></param>
        public SnrAssignUpdateForGrpOperation(string groupId, ReflectSign reflectSign, string scenarioName, int scenarioSchedule, string scheduleTime)
        {

            this.IsRequireUpdatePrivilege = true;
            // for target Management.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
            this._groupId = groupId;
            this._reflectSign = reflectSign;
            this._scenarioName = scenarioName;
            this._scenarioSchedule = scenarioSchedule;
            this._scheduleTime = scheduleTime;
        }

        #endregion

        #region Override Block

        /// <summary>
        ///  class SnrAssignUpdateForGrpOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            SnrAssignUpdateForGrpCommand command = new SnrAssignUpdateForGrpCommand();
            // With a null group id, Do returns normally. The command is created but never filled
            // or sent.
            if (this._groupId != null)
            {
                if (this._scenarioName == null)
                {
                    // This changes the field itself, so a repeated Do also sends the empty string.
                    // For example, groupId "G1" with scenarioName null sends SendScenarioName as
                    // "".
                    this._scenarioName = "";
                }
                command.ManagerInfo = this.ManagerInfo;
                command.SendGroupId = this._groupId;
                command.SendReflectSign = this._reflectSign;
                command.SendScenarioName = this._scenarioName;
                // The schedule int and the time string go out unchecked, and scheduleTime gets no
                // null replacement.
                command.SendScenarioSchedule = this._scenarioSchedule;
                command.SendScheduleTime = this._scheduleTime;
                ProtocolProcessor.SendCommand(command);

            }

        }

        #endregion

        #region PRIVATE VARIABLES
        /// <summary>
        ///  groupId
        /// </summary>
        private string _groupId;
        /// <summary>
        ///  reflectSign
        /// </summary>
        private ReflectSign _reflectSign;
        /// <summary>
        ///  scenarioName
        /// </summary>
        private string _scenarioName;
        /// <summary>
        ///  scenarioSchedule
        /// </summary>
        private int _scenarioSchedule;
        /// <summary>
        ///   scheduleTime
        /// </summary>
        private string _scheduleTime;
        #endregion
    }

}
