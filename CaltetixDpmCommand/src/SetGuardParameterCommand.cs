/*
 * Holds a GuardParameter, null until set, for an old-API request with ID 19 and type 0.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class SetGuardParameterCommand : WinlinuxCommand
	{
		private GuardParameter sendGuardParameter;

		public Caltetix.Dpm.Model.GuardParameter SendGuardParameter
		{
			get { return this.sendGuardParameter; }
			set { this.sendGuardParameter = value; }
		}

		public SetGuardParameterCommand()
		{
			SendRequestID = 19;
			this.IsOldApi = true;
			SendRequestType = 0;
		}
	}
}
