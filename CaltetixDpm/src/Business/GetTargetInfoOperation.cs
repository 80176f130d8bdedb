/*
 * Looks up computer information for a list of search criteria. A mode and a choice of
 * service-status retrieval are passed straight to the command. Requires GroupRead.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	class GetTargetInfoOperation:Operation
	{
		// result
		IList<IComputerInfo> _result;

		//param1
		IList<ComputerSearchInfo> _computerSearchInfoList;

		//param2
		int _mode;

		//param3
		GetServiceStatusKind _getServiceStatus;

		public GetTargetInfoOperation(IList<ComputerSearchInfo> computerSearchInfoList, int mode, GetServiceStatusKind getServiceStatus)
		{
			ExecutePermissions = (int)Permission.GroupRead;
			// The list is kept by reference, not copied, so any changes the caller makes before Do
			// runs are what gets sent.
			_computerSearchInfoList = computerSearchInfoList;
			_mode = mode;
			_getServiceStatus = getServiceStatus;
		}

		protected override void Do()
		{
			var cmd = new GetTargetInfoCommand();
			cmd.ManagerInfo = ManagerInfo;
			cmd.SendComputerSearchInfoList = _computerSearchInfoList;
			cmd.SendMode = _mode;
			cmd.GetServiceStatus = _getServiceStatus;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecComputerInfoList != null)
			{
				_result = cmd.RecComputerInfoList;
			}
            else
            {
				DpmLog.Trace.ErrorFormat("Receive RecComputerInfoList is null. : {0}.Do", GetType().Name);
				// An empty list is accepted, but a null one is a ProtocolError; Result is the
				// command's list itself.
				throw new InternalOperationException((int)MessageCode.ProtocolError);
              
            }           
		}

		public override object Result
		{
			get { return _result; }
		}
	}
}
