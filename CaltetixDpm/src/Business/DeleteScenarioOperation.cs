/*
 * Deletes several scenarios from one group, sending one command per name and recording a success
 * or failure entry for each. All commands run inside one Work call, so they share the lock ID
 * fetched once before Do. In Atomic mode the first failure stops the loop and propagates.
 * Otherwise every name is tried, and the caller inspects the result list.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///DeleteScenarioOperationクラス
    /// </summary>
    internal class DeleteScenarioOperation : Operation
    {
        private string _groupId;
        private string[] _scenarioNames;
        private OperateMode _mode;
        private IList<OperateResult> _operateResultList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="groupId">selected group</param>
        /// <param name="scenarioNames">the list of scenario name</param>
        /// <param name="mode">delete mode</param>
        public DeleteScenarioOperation(string groupId, string[] scenarioNames, OperateMode mode)
        {
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = Permissions.Administrator | Permissions.PowerUser;

            // Created once per instance; entries are added in the order the names are processed.
            _operateResultList = new List<OperateResult>();
            _groupId = groupId;
            _scenarioNames = scenarioNames;
            _mode = mode;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            // A null name array sends nothing and leaves the list empty.
            if (_scenarioNames != null)
            {
                foreach (string scenarioName in _scenarioNames)
                {
                    OperateResult result = new OperateResult();
                    try
                    {
                        DeleteScenarioInfoCommand cmd = new DeleteScenarioInfoCommand();
                        cmd.SendGroupId = _groupId;
                        cmd.SendScenarioName = scenarioName;
                        cmd.ManagerInfo = this.ManagerInfo;
                        this.ProtocolProcessor.SendCommand(cmd);

                        result.Return = OperateResultKind.Success;
                    }
                    catch (OperationException opExceptioin)
                    {
                        // Only OperationException counts as a per-name failure; any other
                        // exception leaves the loop at once.
                        result.Return = OperateResultKind.Failure;
                        if (opExceptioin.Error != null)
                        {
                            result.Error = opExceptioin.Error;
                        }
                        else
                        {
                            DpmLog.Trace.Info("ErrorInfo is null.");
                        }

                        // Atomic mode rethrows after the finally block has recorded this failure,
                        // so the list holds entries up to and including the failing name. Example:
                        // for names a, b and c where b fails, Atomic mode gives Success, Failure,
                        // and the other mode gives Success, Failure, Success.
                        if (_mode == OperateMode.Atomic)
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        // Runs on every path, so an exception of any type still leaves an entry
                        // for the current name.
                        _operateResultList.Add(result);
                    }
                }
            }
        }

        /// <summary>
        /// Resultプロパティ
        /// </summary>
        public override object Result
        {
            get { return _operateResultList; }
        }
    }
}
