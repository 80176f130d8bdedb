/*
 * New-API request (APIREQ_FileSystemExec) that carries one computer file description and an
 * integer callback ID. Neither is given a value here: the file info starts unset and CallBackID
 * starts at 0. The class does not check either one.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// Supports document management - network server related.
	/// </summary>
    public class ExecFileSystemCommand:WinlinuxCommand
    {
		/// <summary>
		/// メソッドを初期化する
		/// </summary>
        public ExecFileSystemCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_FileSystemExec;
        }

		private IComputerFileInfo sendComputerFileInfor;

		/// <summary>
		/// SendComputerFileInfor
		/// </summary>
		public IComputerFileInfo SendComputerFileInfor
		{
			get { return sendComputerFileInfor; }
			set { sendComputerFileInfor = value; }
		}

		/// <summary>
		/// コールバックＩＤ
		/// </summary>
		private int callBackID;

		public int CallBackID
		{
			get { return callBackID; }
			set { callBackID = value; }
		}

    }
}
