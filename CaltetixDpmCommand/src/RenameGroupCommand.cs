/*
 * Carries an old-API group rename, request ID 41 and type 0: the existing group path and the new
 * name, both null until a caller sets them.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class RenameGroupCommand : WinlinuxCommand
	{
		private string sendOldGroupPath = null;
		private string sendNewGroupName = null;

		public RenameGroupCommand()
		{
			SendRequestID = 41;
			this.IsOldApi = true;
			SendRequestType = 0;
		}

		public string SendOldGroupPath
		{
			get { return this.sendOldGroupPath; }
			set { this.sendOldGroupPath = value; }
		}

		public string SendNewGroupName 
		{
			get { return this.sendNewGroupName; }
			set { this.sendNewGroupName = value;  }
		}
	}
}
