/*
 * Holds the target computers for an old-API request: the constructor fixes request ID 35 and type
 * 0, and the identifier list starts empty and non-null.
 */
using System.Collections.Generic;

using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class PowerOffCommand : WinlinuxCommand
	{
		private IList<ComputerIdentifier> sendComputerIndentifierList = new List<ComputerIdentifier>();

		public PowerOffCommand()
		{
			SendRequestID = 35;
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
