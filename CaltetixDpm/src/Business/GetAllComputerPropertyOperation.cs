/*
 * Fetches the properties of all computers with one command and returns them as a new List of
 * IComputerInfo; a null reply gives an empty list plus a warning.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetAllComputerPropertyOperation : Operation
    {
        private IList<IComputerInfo> _result;

        public GetAllComputerPropertyOperation()
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
        }

        protected override void Do()
        {
            var command = new GetAllComputerPropertyCommand();
            command.ManagerInfo = this.ManagerInfo;
            ProtocolProcessor.SendCommand(command);
            if (command.RecComputerInfoList != null)
            {
                // The List constructor copies the received elements into a list owned by this
                // operation, so adding to or removing from either collection later does not change
                // the other.
                _result = new List<IComputerInfo>(command.RecComputerInfoList);
            }
            else
            {
                _result = new List<IComputerInfo>();
                DpmLog.Trace.WarnFormat("Receive ComputerInfoList is null. : {0}.Do", GetType().Name);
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
