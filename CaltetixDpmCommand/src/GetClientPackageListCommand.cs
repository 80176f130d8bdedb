/*
 * New-API request (APIREQ_GetAllPackagesInstallStatusOfComputer) that lists the packages on one
 * computer together with their install status. The computer starts as an identifier built from
 * empty text, which callers replace. Results are held as an array of ClientPackageInfo.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータのパケジ一覧等を取得する
    /// </summary>
    public class GetClientPackageListCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public GetClientPackageListCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_GetAllPackagesInstallStatusOfComputer;
        }
        
        private ComputerIdentifier sendComputeridentifier = new ComputerIdentifier(string.Empty);
        /// <summary>
        /// コンピュータ一意キー
        /// </summary>
        public ComputerIdentifier SendComputerIdentifier
        {
            get { return sendComputeridentifier; }
            set { sendComputeridentifier = value; }
        }
        
        /// <summary>
        /// An array rather than a list, and null until assigned, so check it before reading its
        /// Length.
        /// </summary>
        private ClientPackageInfo[] recClientpackageinfolist;
        /// <summary>
        /// パケジ情報
        /// </summary>
        public ClientPackageInfo[] RecClientPackageInfo
        {
            get { return recClientpackageinfolist; }
            set { recClientpackageinfolist = value; }
        }
    }
}
