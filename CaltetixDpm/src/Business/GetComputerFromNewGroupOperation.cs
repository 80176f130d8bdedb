/*
 * Requests a range of computers from the new-computer group: start record, sort key and record
 * count are sent unchanged, and the received list is copied into a new List. A null reply gives an
 * empty list plus a warning. GetAllInfoOperation calls it with start 1, sort key 3 and count
 * 100000 to fill AllNewComputers.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetComputerFromNewGroupOperation : Operation
    {
        private IList<IComputerInfo> _result;
        private int _numOfStartRecord;
        private int _sortKey;
        /// <summary>
        /// No bounds are checked here; the server receives the values as given.
        /// </summary>
        private int _requestRecordNumber;

        public GetComputerFromNewGroupOperation(int numOfStartRecord, int sortKey, int requestRecordNumber)
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
            _numOfStartRecord = numOfStartRecord;
            _sortKey = sortKey;
            _requestRecordNumber = requestRecordNumber;
        }

        protected override void Do()
        {
            var command = new GetComputerFromNewGroupCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendNumOfStartRecord = _numOfStartRecord;
            command.SendSortKey = _sortKey;
            command.SendRequestRecordNumber = _requestRecordNumber;
            ProtocolProcessor.SendCommand(command);
            if (command.RecComputerList != null)
            {
                _result = new List<IComputerInfo>(command.RecComputerList);
            }
            else
            {
                _result = new List<IComputerInfo>();
                DpmLog.Trace.WarnFormat("Receive RecComputerList is null. : {0}.Do", this.GetType().Name);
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
