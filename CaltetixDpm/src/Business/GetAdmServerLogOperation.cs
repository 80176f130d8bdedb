/*
 * Reads one page of the management server's log: action type, sort key, item count and starting
 * number go to the server unchanged, and the received LogListInfo becomes the result. A null reply
 * is replaced by an empty LogListInfo with a warning, so the result is non-null once Do has run.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetAdmServerLogOperation : Operation
    {
        private int _actionType;
        private int _sortKey;
        private int _iRequestItems;
        private int _iBeginNum;
        /// <summary>
        /// Null until Do runs.
        /// </summary>
        private LogListInfo _result;

        public GetAdmServerLogOperation(int actionType, int sortKey, int iRequestItems, int iBeginNum)
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
            _actionType = actionType;
            _sortKey = sortKey;
            _iRequestItems = iRequestItems;
            _iBeginNum = iBeginNum;
        }

        protected override void Do()
        {
            GetAdmServerLogCommand command = new GetAdmServerLogCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.ActionType = _actionType;
            command.SortKey = _sortKey;
            command.RequestItems = _iRequestItems;
            command.BeginNum = _iBeginNum;
            ProtocolProcessor.SendCommand(command);
            // A missing reply is not an error here, unlike GetAULogDetailOperation and
            // GetAuOptionOperation, which throw in that case.
            if (command.RecLogInfo != null)
            {
                _result = command.RecLogInfo;
            }
            else
            {
                _result = new LogListInfo();
                DpmLog.Trace.WarnFormat("Received RecLogInfo is null. : {0}.Do", GetType().Name);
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
