/*
 * Reads the detail settings from the manager under GroupRead; Result is the IDetailSetInfo the
 * command received, and a null reply raises InternalOperationException with ProtocolError.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class GetDetailSetInfoOperation : Operation
	{
		// result
		IDetailSetInfo _result;

		public GetDetailSetInfoOperation()
		{
			ExecutePermissions = (int)Permission.GroupRead;
		}

		protected override void Do()
		{
			var cmd = new GetDetailSetCommand();
			cmd.ManagerInfo = ManagerInfo;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecDetailSetInfo != null)
			{
				_result = cmd.RecDetailSetInfo;
			}
            else
            {
				DpmLog.Trace.ErrorFormat("Receive RecDetailSetInfo is null. : {0}.Do", GetType().Name);
				// Callers can rely on a non-null Result whenever Do returns normally;
				// SetDetailSetInfoOperation sends this same type back.
				throw new InternalOperationException((int)MessageCode.ProtocolError);
              
            }           
		}

		public override object Result
		{
			get { return _result; }
		}
	}
}
