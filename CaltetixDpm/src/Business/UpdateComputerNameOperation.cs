/*
 * Renames one computer by sending its identifier together with a new computer name and a new host
 * name in a single command; it needs GroupWrite and the update lock.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	class UpdateComputerNameOperation:Operation
	{
		//param1
		ComputerIdentifier _computer;

		//param2
		string _newComputerName;

		//param3
		string _newHostName;

		/// <summary>
		/// Both names are sent as given, even when null or empty; nothing here checks or trims
		/// them.
		/// </summary>
		public UpdateComputerNameOperation(ComputerIdentifier computer, string newComputerName, string newHostName):base()
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupWrite;
			_computer = computer;
			_newComputerName = newComputerName;
			_newHostName = newHostName;
		}

		protected override void Do()
		{
			var cmd = new UpdateComputerNameCommand();
			cmd.ManagerInfo = ManagerInfo;
			cmd.SendComputerIdentifier = _computer;
			cmd.SendComputerName = _newComputerName;
			cmd.SendHostName = _newHostName;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
