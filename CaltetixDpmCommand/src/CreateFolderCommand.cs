/*
 * Old-API request (CreateFolder) that carries a single folder path, empty by default. The class
 * does no path checks and holds the string exactly as set.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 共有フォルダを設定する
    /// </summary>
    public class CreateFolderCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public CreateFolderCommand()
        {
            SendRequestID = CreateFolder;
            IsOldApi = true;
            SendRequestType = 0;
        }

        private string sendFolderPath = "";

        public string SendFolderPath
        {
            get { return sendFolderPath; }
            set { sendFolderPath = value; }
        }

    }
}
