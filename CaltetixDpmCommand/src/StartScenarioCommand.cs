/*
 * Starts scenarios on a list of computers through the old API, request ID 20 and type 0. The list
 * starts empty, and a RequestMode travels alongside it.
 */
using System.Collections.Generic;

using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class StartScenarioCommand : WinlinuxCommand
	{
        private IList<ComputerIdentifier> sendComputerIndentifierList = new List<ComputerIdentifier>();

		/// <summary>
		/// Defaults to Replace, so callers that never set SendMode carry Replace.
		/// </summary>
		private RequestMode sendMode = RequestMode.Replace ;

		public StartScenarioCommand()
		{
			SendRequestID = 20;
			this.IsOldApi = true;
			SendRequestType = 0;
		}

        public IList<ComputerIdentifier> SendComputerIndentifierList
		{
            get { return this.sendComputerIndentifierList; }
            set { this.sendComputerIndentifierList = value; }
		}

		public Caltetix.Dpm.Model.RequestMode SendMode
		{
			get { return this.sendMode; }
			set { this.sendMode = value; }
		}
	}
}
