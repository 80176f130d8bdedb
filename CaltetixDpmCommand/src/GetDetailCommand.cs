/*
 * Requests one detail record for a computer, chosen by MAC address plus an index, and receives an
 * AutoUpdateDetailInfo. The MAC defaults to an empty string and the index to zero. The reply
 * object is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// OS詳細取得
    /// </summary>
    public class GetDetailCommand : WinlinuxCommand 
    {
        
        /// <summary>
        /// MacAdress
        /// </summary>
        private string sendMacaddress = "";
        
        /// <summary>
        /// Detail
        /// </summary>
        private int sendDetailindex;
        
        /// <summary>
        /// ドライバ情報
        /// </summary>
        private AutoUpdateDetailInfo recAutoupdatedetailinfo;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetDetailCommand() 
        {
            // Shares ID 63 with the other new-API commands; APIREQ_GetAUDetail selects this
            // request.
            SendRequestID = 63;
            IsOldApi = false;  
            SendRequestType = WinlinuxCommand.APIREQ_GetAUDetail;
        }

        /// <summary>
        /// 送信パラメータのMacAdressを取得・設定します
        /// </summary>
        public string SendMacAddress
        {
            // Stored as given: no format check or normalisation happens here, so a null or
            // malformed address is passed through.
            get { return this.sendMacaddress; }
            set { this.sendMacaddress = value; }
        }
        
        /// <summary>
        /// 送信パラメータのBeginを取得・設定します
        /// </summary>
        public int SendDetailIndex
        {
            // Zero by default, so an unset index is sent as 0.
            get { return this.sendDetailindex; }
            set { this.sendDetailindex = value; }
        }
        
        /// <summary>
        /// 受信パラメータのAutoUpdateInfoを取得・設定します
        /// </summary>
        public AutoUpdateDetailInfo RecAutoUpdateDetailInfo
        {
            get { return this.recAutoupdatedetailinfo; }
            set { this.recAutoupdatedetailinfo = value; }
        }
    }
}
