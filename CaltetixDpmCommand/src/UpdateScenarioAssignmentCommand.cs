/*
 * Sends a list of IComputerInfo objects with an AssignmentMode through the old API, request ID 11
 * and type 0.
 */
using System.Collections.Generic;

using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class UpdateScenarioAssignmentCommand : WinlinuxCommand
	{
		/// <summary>
		/// Defaults to Recover, so a caller that never sets the mode carries Recover; the list
		/// starts empty and non-null.
		/// </summary>
		private AssignmentMode sendAssignmentMode = AssignmentMode.Recover;
		private IList<IComputerInfo> sendComputerInfo = new List<IComputerInfo>();

		public UpdateScenarioAssignmentCommand()
		{
			SendRequestID = 11;
			this.IsOldApi = true;
			SendRequestType = 0;
		}

		public AssignmentMode SendAssignmentMode
		{
			get { return this.sendAssignmentMode; }
			set { this.sendAssignmentMode = value; }
		}

		public IList<IComputerInfo> SendComputerInfo
		{
			get { return this.sendComputerInfo; }
			set { this.sendComputerInfo = value; }
		}
	}
}
