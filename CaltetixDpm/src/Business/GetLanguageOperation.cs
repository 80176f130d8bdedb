/*
 * Lists the language types known to the manager, under GroupRead.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class GetLanguageOperation:Operation
	{
		// result
		LanguageType[] _result;

		public GetLanguageOperation()
		{
			ExecutePermissions = (int)Permission.GroupRead;
		}

		protected override void Do()
		{
			var cmd = new GetLanguageCommand();
			cmd.ManagerInfo = ManagerInfo;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecLanguageInfo != null)
			{
				_result = cmd.RecLanguageInfo;
			}
			else
			{
				// Unlike the single-object lookups, a missing list is not an error: callers get an
				// empty array and can enumerate Result without a null check.
				_result = new LanguageType[0];
				DpmLog.Trace.WarnFormat("Receive RecLanguageInfo is null. : {0}.Do", GetType().Name);
			}
		}

		public override object Result
		{
			get { return _result; }
		}
	}
}
