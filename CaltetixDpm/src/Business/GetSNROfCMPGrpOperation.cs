/*
 * Queries a computer group for one page of computer names, filtered by scenario name and a
 * ReflectSign value. It also collects a scenario name list and a total count. The constructor
 * stores the inputs and starts both output lists empty. Do sends a GetSNROfCMPGrpCommand. Result
 * exposes the computer names, and ScenarioList and AllCount expose the other two outputs.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business]  Operation to GetSNROfCMPGrpOperation.
    /// </summary>
    internal class GetSNROfCMPGrpOperation : Operation
    {
        #region Construction

        /// <summary>
        /// Construction  GetSNROfCMPGrpOperation
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="num"></param>
        /// <param name="count"></param>
        /// <param name="scenarioName"></param>
        /// <param name="reflectSign"></param>
        public GetSNROfCMPGrpOperation(string groupId, int num, int count, string scenarioName, ReflectSign reflectSign)
        {
            this.ExecutePermissions = (int)Operator.ReadDirectGroup | (int)Operator.ReadGroup;
            this._ParentGrpId = groupId;
            this._scenarioName = scenarioName;
            this._reflectSign = reflectSign;
            this._num = num;
            this._count = count;
            // Both lists start empty, so Result and ScenarioList are non-null if read before Do.
            this._result = new List<string>();
            this._scenarioList = new List<string>();
        }
        #endregion

        #region ATTRIBUTES
        /// <summary>
        ///  scenarioList
        /// </summary>
        public List<string> ScenarioList
        {
            get { return _scenarioList; }
            // The public setters let a caller overwrite these outputs. The next run of Do
            // overwrites them again from the command.
            set { _scenarioList = value; }
        }
        /// <summary>
        ///  allcount
        /// </summary>
        public int AllCount
        {
            get { return allCount; }
            set { allCount = value; }
        }
        #endregion

        #region Override Block
        /// <summary>
        ///  override Result
        /// </summary>
        public override object Result
        {
            get
            {
                return this._result;
            }
        }
        /// <summary>
        ///  override Do
        /// </summary>
        protected override void Do()
        {
            GetSNROfCMPGrpCommand command = new GetSNROfCMPGrpCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendGroupId = this._ParentGrpId;
            command.ScenarioName = _scenarioName;
            command.SendNum = this._num;
            command.SendCount = this._count;
            command.ReflectSign = this._reflectSign;
            ProtocolProcessor.SendCommand(command);

            if (command.ComputerNameList != null)
            {
                // When ComputerNameList is null, the previous value is kept. On a first run that
                // is the empty list from the constructor; if Do is repeated, it is the earlier
                // run's list.
                this._result = command.ComputerNameList;
            }
            else
            {
                // Log trace.
                DpmLog.Trace.WarnFormat("Receive RecDirectGroupList is null. : {0}.Do", this.GetType().Name);
            }
            // Unlike the computer names, these two values are copied without a null check.
            // ScenarioList can therefore become null after Do, and AllCount takes whatever count
            // the command holds.
            this._scenarioList = command.ScenarioNameList;
            this.allCount = command.AllCount;
        }
        #endregion

        #region PRIVATE VARIABLES

        /// <summary>
        ///  result
        /// </summary>
        private List<string> _result;
        /// <summary>
        ///  ParentGrpId
        /// </summary>
        private string _ParentGrpId;
        /// <summary>
        ///  scenarioList
        /// </summary>
        private List<string> _scenarioList;
        /// <summary>
        ///  Begin row
        /// </summary>
        private int _num;
        /// <summary>
        ///  Scenario name
        /// </summary>
        private string _scenarioName;
        /// <summary>
        ///  Acquisition quantity
        /// </summary>
        private int _count;
        /// <summary>
        ///  Reflect sign
        /// </summary>
        private ReflectSign _reflectSign;
        /// <summary>
        ///  All count
        /// </summary>
        private int allCount;
        #endregion

    }
}
