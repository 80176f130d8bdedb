/*
 * Deletes groups by ID with one server command per ID and collects a success or failure entry for
 * each, in input order. A failure takes the server's error when present; Halt mode then rethrows
 * and skips the remaining IDs, while any other mode continues with the next one.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class DeleteGroupListOperation : Operation
    {
        /// <summary>
        /// These initializers are overwritten by the constructor, so a null groupList passed in
        /// leaves the field null and Do sends nothing.
        /// </summary>
        private List<string> groupIdList = new List<string>();
        private OperateMode mode = OperateMode.Halt;
        private IList<OperateResult> operationResult = new List<OperateResult>();

        public DeleteGroupListOperation(List<string> groupList, OperateMode mode)
        {
            this.IsRequireUpdatePrivilege = true;
            ExecutePermissions = ExecutePermissionKind.Update;
            this.groupIdList = groupList;
            this.mode = mode;
        }

        protected override void Do()
        {
            if (groupIdList != null)
            {
                foreach (string groupId in this.groupIdList)
                {
                    OperateResult result = new OperateResult();
                    try
                    {
                        DeleteGroupCommand command = new DeleteGroupCommand();
                        command.ManagerInfo = this.ManagerInfo;
                        command.SendGroupId = groupId;
                        result.Target = groupId;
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
                        // Equals on the boxed enum compares values, so this is the same test as
                        // mode == Halt.
                        if (OperateMode.Halt.Equals(this.mode))
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        // Executes before a rethrown exception leaves Do, so the result list
                        // includes the group that stopped the loop.
                        operationResult.Add(result);
                    }
                }
            }
        }

        public override object Result
        {
            get
            {
                return operationResult;
            }
        }
    }
}
