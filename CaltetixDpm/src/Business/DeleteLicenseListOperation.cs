/*
 * Deletes license keys with one server command per key and collects one result per key, in input
 * order. A failure takes the server's error when supplied; Halt mode rethrows after recording, any
 * other mode carries on with the next key. Unlike the computer and group deletions it runs under
 * automatic permission.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class DeleteLicenseListOperation : Operation
    {
        private IList<string> _params;
        private OperateMode _mode;
        private IList<OperateResult> _result = new List<OperateResult>();

        public DeleteLicenseListOperation(IList<string> licenseList, OperateMode mode)
        {
            this.IsRequireUpdatePrivilege = true;
            ExecutePermissions = ExecutePermissionKind.Automatic;
            _params = licenseList;
            _mode = mode;
        }

        protected override void Do()
        {
            if (_params != null)
            {
                foreach (string license in _params)
                {
                    DeleteLicenseCommand command = new DeleteLicenseCommand();
                    // No Target is assigned in this loop, so entries are told apart only by their
                    // position in the result list.
                    OperateResult result = new OperateResult();
                    try
                    {
                        command.ManagerInfo = this.ManagerInfo;
                        command.SendLicenseKey = license;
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
                        // For keys [A, B, C] with B failing: Halt yields two entries and C is
                        // never sent; any other mode yields three entries.
                        if (OperateMode.Halt == _mode)
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        _result.Add(result);
                    }
                }
            }
        }

        public override object Result
        {
            get
            {
                return _result;
            }
        }
    }
}
