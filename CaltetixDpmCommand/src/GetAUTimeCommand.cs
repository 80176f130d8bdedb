/*
 * New-API request (APIREQ_GetAUTime) that reads the automatic-update schedule of one computer.
 * Unlike the commands that start from an identifier built from empty text, SendComputerIdentifier
 * has no default here, so the caller must set it. The schedule is held in RecAuTimeSetting.
 */
using Caltetix.Dpm.Model;
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 自動更新の予定を取得する
    /// </summary>
    public class GetAUTimeCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public GetAUTimeCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_GetAUTime;
        }
        
        private ComputerIdentifier sendComputerIdentifier;
        /// <summary>
        /// コンピュータ情報 
        /// </summary>
        public ComputerIdentifier SendComputerIdentifier
        {
            get { return sendComputerIdentifier; }
            set { sendComputerIdentifier = value; }
        }
        
        private AutoUpdateTimeSetting recAuTimeSetting;
        /// <summary>
        ///自動更新の予定 
        /// </summary>
        public AutoUpdateTimeSetting RecAuTimeSetting
        {
            get { return recAuTimeSetting; }
            set { recAuTimeSetting = value; }
        }
    }
}
