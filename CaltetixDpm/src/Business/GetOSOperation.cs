/*
 * Lists the OS types known to the manager, under GroupRead.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class GetOSOperation:Operation
	{
		// result
		OsType[] _result;

		public GetOSOperation()
		{
			ExecutePermissions = (int)Permission.GroupRead;
		}

		protected override void Do()
		{
			var cmd = new GetOSCommand();
			cmd.ManagerInfo = ManagerInfo;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecOSInfo != null)
			{
				_result = cmd.RecOSInfo;
			}
			else
			{
				// A null reply becomes an empty array with a warning, so Result is never null
				// after Do completes.
				_result = new OsType[0];
				DpmLog.Trace.WarnFormat("Receive RecOSInfo is null. : {0}.Do", GetType().Name);
			}
		}

		public override object Result
		{
			get { return _result; }
		}
	}
}
