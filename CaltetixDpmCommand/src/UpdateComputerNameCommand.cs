/*
 * Carries a computer identifier, with its new computer name and host name, in an old-API request
 * with ID 42 and type 0.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class UpdateComputerNameCommand : WinlinuxCommand
	{
		/// <summary>
		/// Every member starts non-null: a two-argument identifier built from empty strings, and
		/// two empty names.
		/// </summary>
		private ComputerIdentifier sendComputerIdentifier = new ComputerIdentifier("", "");
		private string sendComputerName = "";
		private string sendHostName = "";

		public UpdateComputerNameCommand()
		{
			SendRequestID = 42;
			this.IsOldApi = true;
			SendRequestType = 0;
		}

		public Caltetix.Dpm.Model.ComputerIdentifier SendComputerIdentifier
		{
			get { return sendComputerIdentifier; }
			set { this.sendComputerIdentifier = value; }
		}

		public string SendComputerName
		{
			get { return sendComputerName; }
			set { this.sendComputerName = value; }
		}

		public string SendHostName
		{
			get { return sendHostName; }
			set { this.sendHostName = value; }
		}
	}
}
