/*
 * Holds a DHCPPlaceKind value in an old-API request with ID 9 and type 0.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class SetPlaceDHCPCommand : WinlinuxCommand
	{
		DHCPPlaceKind sendDHCP;

		public SetPlaceDHCPCommand()
        {
			SendRequestID = 9;
			this.IsOldApi = true;
			SendRequestType = 0;
        }

		public Caltetix.Dpm.Model.DHCPPlaceKind SendDHCP
        {
            get { return this.sendDHCP; }
            set { this.sendDHCP = value; }
        }
    }
}
