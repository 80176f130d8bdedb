/*
 * Carries a paged request for the computers directly under one group, and the reply's list plus a
 * count. The caller sets a group ID, a start record, a sort key and a requested record count. The
 * three ints default to zero and the group ID to an empty string. RecComputerList is null until
 * assigned, and RecDirectCMPCount is a separate field, so nothing here keeps it equal to the
 * list's length.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;
    using System.Collections.Generic;

    /// <summary>
    /// コンピュータグループ配下のコンピュータ取得
    /// </summary>
    public class GetDirectCMPOfCMPGrpCommand : WinlinuxCommand
    {
        /// <summary>
        /// グループID
        /// </summary>
        private string sendGroupId = "";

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
        private List<IComputerInfo> reccomputerList;

        /// <summary>
        /// コンピュータ数
        /// </summary> 
        private int recDirectCMPCount;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetDirectCMPOfCMPGrpCommand()
        {
            // Uses the old API form: its own request ID with request type 0, unlike the new-API
            // commands, which share ID 63 and differ only by type.
            SendRequestID = 31;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// 送信パラメータのグルーPIDを取得・設定します
        /// </summary>
        public string SendGroupId
        {
            get { return this.sendGroupId; }
            set { this.sendGroupId = value; }
        }

        /// <summary>
        /// 送信パラメータの開始レコード番号を取得・設定します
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
            get
            {
                return this.sendRequestRecordNumber;
            }

            set
            {
                // Stored as given with no check, so a zero or negative count is passed on
                // unchanged.
                this.sendRequestRecordNumber = value;
            }
        }

        /// <summary>
        /// 受信パラメータのRecComputerInfoListを取得・設定します
        /// </summary>
        public List<IComputerInfo> RecComputerList
        {
            get { return this.reccomputerList; }
            set { this.reccomputerList = value; }
        }

        /// <summary>
        /// 受信パラメータのコンピュータ数を取得・設定します
        /// </summary>
        public int RecDirectCMPCount
        {
            // Set independently of RecComputerList, so a reader should not assume the two agree.
            get { return this.recDirectCMPCount; }
            set { this.recDirectCMPCount = value; }
        }
    }
}
