/*
 * Identifies a computer in two ways, a ComputerIdentifier and an int ID, and receives a list of
 * disk records. Neither send value has a default: the identifier is null and the ID is zero until
 * set. The result list is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;
    using System.Collections.Generic;

    /// <summary>
    /// 共有フォルダ一覧取得
    /// </summary>
    public class GetDiskViewerInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// UUID, MACAddress
        /// </summary>
        private ComputerIdentifier identifier;

        /// <summary>
        /// ComputerId
        /// </summary>
        private int computerId;

        /// <summary>
        /// ディスク情報leリスト
        /// </summary>
        private IList<IDiskInfo> diskInfoList;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetDiskViewerInfoCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetDiskViewerInfo;
        }

        /// <summary>
        /// 送信パラメータ ComputerIDを取得・設定します
        /// </summary>
        public ComputerIdentifier SendIdentifier
        {
            get { return this.identifier; }
            // No check links this to SendComputerId; both are stored on their own and can describe
            // different machines if they are set inconsistently.
            set { this.identifier = value; }
        }

        /// <summary>
        /// 送信パラメータ ComputeIdを取得・設定します
        /// </summary>
        public int SendComputerId
        {
            get { return this.computerId; }
            set { this.computerId = value; }
        }

        /// <summary>
        /// 受信パラメータの共有フォルダ一覧情報を取得・設定します
        /// </summary>
        public IList<IDiskInfo> RcvDiskInfoList
        {
            // Uses the Rcv prefix where other commands use Rec, so a search by name for received
            // fields should include both.
            get { return this.diskInfoList; }
            set { this.diskInfoList = value; }
        }
    }
}
