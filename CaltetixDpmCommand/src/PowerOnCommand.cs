/*
 * Mirrors the power-off command with request ID 34 in place of 35: an old-API request, type 0,
 * carrying a list of target computer identifiers that starts empty.
 */
using System.Collections.Generic;

using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class PowerOnCommand : WinlinuxCommand
	{
		private IList<ComputerIdentifier> sendComputerIndentifierList = new List<ComputerIdentifier>();

		public PowerOnCommand()
		{
			SendRequestID = 34;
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
