/*
 * Asks for a page of computer records through the new API form and keeps the returned list. The
 * start record, sort key and requested count are plain ints that default to zero, and their
 * setters do no range checks. The result list is null until assigned. Unlike the grouped listing,
 * this request has no group ID and the reply has no count field.
 */
namespace Caltetix.Dpm.Command
{
    using System.Collections.Generic;
    using Caltetix.Dpm.Model;

    /// <summary>
    /// コンピュータ情報取得
    /// </summary>
    public class GetComputerFromNewGroupCommand : WinlinuxCommand
    {
        /// <summary>
        /// 開始レコード番号
        /// </summary>
        private int sendNumOfStartRecord;
        
        /// <summary>
        /// ソートキー
        /// </summary>
        private int sendSortKey;
        
        /// <summary>
        /// 要求レコード番号
        /// </summary>
        private int sendRequestRecordNumber;

        /// <summary>
        /// コンピュータ情報配列
        /// </summary>
        private IList<IComputerInfo> recComputerlist;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetComputerFromNewGroupCommand() 
        {
            // Request ID 63 with IsOldApi false; the APIREQ_GetComputerFromNewGroup constant set
            // below is what distinguishes this request.
            SendRequestID = 63; 
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetComputerFromNewGroup;
        }
        
        /// <summary>
        /// 送信パラメータの開始レコードを取得・設定します
        /// </summary>
        public int SendNumOfStartRecord
        {
            get { return this.sendNumOfStartRecord; }
            set { this.sendNumOfStartRecord = value; }
        }
        
        /// <summary>
        /// 送信パラメータのソートキーを取得・設定します
        /// </summary>
        public int SendSortKey
        {
            get { return this.sendSortKey; }
            set { this.sendSortKey = value; }
        }

        /// <summary>
        /// 送信パラメータの要求レコード番号を取得・設定します
        /// </summary>
        public int SendRequestRecordNumber
        {
            get { return this.sendRequestRecordNumber; }
            set { this.sendRequestRecordNumber = value; }
        }

        /// <summary>
        /// 受信パラメータのRecComputerInfoListを取得・設定します
        /// </summary>
        public IList<IComputerInfo> RecComputerList
        {
            // Returns the stored reference itself, so any change a caller makes to the list is
            // seen by every later reader of this command.
            get { return this.recComputerlist; }
            set { this.recComputerlist = value; }
        }
    }
}
