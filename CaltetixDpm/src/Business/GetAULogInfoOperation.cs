/*
 * Reads one page of the auto-update log: request kind, items per page and starting number are sent
 * unchanged, and the received AutoUpdateLogListInfo becomes the result. A null reply is replaced
 * by an empty AutoUpdateLogListInfo with a warning rather than failing.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetAULogInfoOperation : Operation
    {
        private AutoUpdateLogRequestKind _param1;
        private int _param2;
        private int _param3;
        private AutoUpdateLogListInfo _result;

        public GetAULogInfoOperation(AutoUpdateLogRequestKind requestType, int perGage, int beginNum)
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
            _param1 = requestType;
            // perGage is sent as the item count and beginNum as the start number.
            _param2 = perGage;
            _param3 = beginNum;
        }

        protected override void Do()
        {
            GetAULogInfoCommand command = new GetAULogInfoCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendType = _param1;
            command.SendItems = _param2;
            command.SendStartNum = _param3;
            ProtocolProcessor.SendCommand(command);
            if (command.RecAULogInfo != null)
            {
                _result = command.RecAULogInfo;
            }
            else
            {
                _result = new AutoUpdateLogListInfo();
                DpmLog.Trace.WarnFormat("Receive RecAULogInfo is null. : {0}.Do", this.GetType().Name);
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
