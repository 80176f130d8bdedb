/*
 * Counterpart to the start command with request ID 21: an old-API, type 0 request carrying a list
 * of computer identifiers that starts empty.
 */
using System.Collections.Generic;

using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class StopScenarioCommand : WinlinuxCommand
	{
        private IList<ComputerIdentifier> sendComputerIndentifierList = new List<ComputerIdentifier>();

		public StopScenarioCommand()
		{
			SendRequestID = 21;
			this.IsOldApi = true;
			SendRequestType = 0;
		}

        public IList<ComputerIdentifier> SendComputerIndentifierList
		{
            get { return this.sendComputerIndentifierList; }
            set { this.sendComputerIndentifierList = value; }
		}
	}
}
