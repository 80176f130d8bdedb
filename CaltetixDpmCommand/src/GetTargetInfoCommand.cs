/*
 * Sends a list of ComputerSearchInfo entries, an int mode and a GetServiceStatusKind choice, and
 * receives the matching computers as a list of IComputerInfo. The search list and the reply are
 * null until assigned. The mode is zero and the service status kind holds its type's default value
 * until set.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;
    using System.Collections.Generic;

    /// <summary>
    /// 適用対象のコンピュータ情報取得機能のドライバインターフェースクラス
    /// </summary>
    public class GetTargetInfoCommand : WinlinuxCommand
    {    
        /// <summary>
        /// UUIDとコンピュータ名配列列
        /// </summary>
        private IList<ComputerSearchInfo> sendComputerSearchInfoList;
        
        /// <summary>
        /// 送信パラメータ①を取得・設定します
        /// </summary>
        private int sendMode;
        
        /// <summary>
        /// 送信パラメータ②を取得・設定します
        /// </summary>
        private GetServiceStatusKind getServiceStatus;
        
        /// <summary>
        /// 受信パラメータの適用対象情報を取得・設定します
        /// </summary>
        private IList<IComputerInfo> recComputerInfoList;    

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetTargetInfoCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            // The request type is a bare literal on the shared ID 63.
            SendRequestType = 40;
        }

        /// <summary>
        /// 送信パラメータのUUIDとコンピュータ名配列列を取得・設定します
        /// </summary>
        public IList<ComputerSearchInfo> SendComputerSearchInfoList
        {
            // Null by default, so a caller has to assign a list before adding entries.
            get { return this.sendComputerSearchInfoList; }
            set { this.sendComputerSearchInfoList = value; }
        }
        
        /// <summary>
        /// 送信パラメータ①を取得・設定します
        /// </summary>
        public int SendMode
        {
            // Stored as given; this class does not define what each mode value means.
            get { return this.sendMode; }
            set { this.sendMode = value; }
        }
        
        /// <summary>
        /// 送信パラメータ②を取得・設定します
        /// </summary>
        public GetServiceStatusKind GetServiceStatus
        {
            get { return this.getServiceStatus; }
            set { this.getServiceStatus = value; }
        }
        
        /// <summary>
        /// 受信パラメータの適用対象情報を取得・設定します
        /// </summary>
        public IList<IComputerInfo> RecComputerInfoList
        {
            // Null until a reply is stored, and independent of the length of the search list.
            get { return this.recComputerInfoList; }
            set { this.recComputerInfoList = value; }
        }
    }
}
