/*
 * Carries one lock ID string, empty by default, in an old-API request with ID 53 and type 0.
 */
namespace Caltetix.Dpm.Command
{
	public class UnLockCommand : WinlinuxCommand
    {

        string sendLockID = "";

		public UnLockCommand()
        {
			SendRequestID = 53;
			this.IsOldApi = true;
			SendRequestType = 0;
        }

        public string SendLockID
        {
            get { return this.sendLockID; }
            set { this.sendLockID = value; }
        }
    }
}
