/*
 * Deletes a list of computers with one server command per identifier and records a success or
 * failure entry for each, in input order. The mode decides what a failure does: in Halt mode the
 * exception is rethrown after recording and the remaining computers are skipped, otherwise the
 * loop moves on. Each entry names its computer and, when the server supplied one, carries the
 * error.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class DeleteComputerListOperation : Operation
    {
        private IList<ComputerIdentifier> _computerIdentifierList;
        private OperateMode _mode;
        private IList<OperateResult> _operateResultList;
        /// <summary>
        /// Sent unchanged with every delete command in this batch.
        /// </summary>
        private bool _delFlag;

        public DeleteComputerListOperation(IList<ComputerIdentifier> computerIdentifier, OperateMode mode, bool delFlag)
        {
            this.IsRequireUpdatePrivilege = true;
            ExecutePermissions = ExecutePermissionKind.Update;
            _operateResultList = new List<OperateResult>();
            _computerIdentifierList = computerIdentifier;
            _mode = mode;
            _delFlag = delFlag;
        }

        protected override void Do()
        {
            // A null list sends nothing and leaves the result list empty.
            if (_computerIdentifierList != null)
            {
                foreach (ComputerIdentifier computerMacAddress in _computerIdentifierList)
                {
                    OperateResult result = new OperateResult();
                    try
                    {
                        DeleteComputerCommand command = new DeleteComputerCommand();
                        command.SendComputerIdentifier = computerMacAddress;
                        command.SendDelFlag = _delFlag;
                        command.ManagerInfo = this.ManagerInfo;
                        // Target is set before sending, so an entry for a failed send still names
                        // its computer.
                        result.Target = computerMacAddress;
                        ProtocolProcessor.SendCommand(command);
                        result.Return = OperateResultKind.Success;
                    }
                    catch (OperationException e)
                    {
                        result.Return = OperateResultKind.Failure;
                        if (e.Error != null)
                        {
                            result.Error = e.Error;
                        }
                        else
                        {
                            DpmLog.Trace.Info("ErrorInfo is null.");
                        }
                        // Example with three computers where the second fails: Halt mode yields
                        // [Success, Failure] and the third is never sent; any other mode yields
                        // [Success, Failure, Success].
                        if (_mode == OperateMode.Halt)
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        // Runs on a rethrow too, so the entry for the computer that stopped the
                        // loop is recorded before the exception leaves Do.
                        _operateResultList.Add(result);
                    }
                }
            }
        }

        public override object Result
        {
            get
            {
                return _operateResultList;
            }
        }
    }
}
