/*
 * Carries an IComputerInfo, null until set, in a new-API request with ID 63 and the inherited
 * APIREQ_UpdateComputerKeyInfor type.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public class UpdateComputerKeyInforCommand : WinlinuxCommand
	{
		#region IComputerInfo _computerInfo
		private IComputerInfo _computerInfo;

		public IComputerInfo ComputerInfo
		{
			get { return _computerInfo; }
			set { _computerInfo = value; }
		}
		#endregion

		public UpdateComputerKeyInforCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			SendRequestType = APIREQ_UpdateComputerKeyInfor;
		}
	}
}
