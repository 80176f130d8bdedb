/*
 * Carries a password string, empty by default, and a flag named for scenario execution in an
 * old-API request with ID 36 and type 0.
 */
namespace Caltetix.Dpm.Command
{
	public class SetAllClientPasswordCommand : WinlinuxCommand
	{
		string sendPassword = "";
		bool sendIsExecScenario;

		public SetAllClientPasswordCommand()
		{
			SendRequestID = 36;	
			this.IsOldApi = true;
			SendRequestType = 0;
		}

		public string SendPassword
		{
			get { return this.sendPassword; }
			set { this.sendPassword = value; }
		}

		public bool SendIsExecScenario
		{
			get { return this.sendIsExecScenario; }
			set { this.sendIsExecScenario = value; }
		}
	}
}
