/*
 * Describes one automatic update log entry. It holds the computer and its MAC address, the run
 * date and time as separate strings, and a detail index and text. The kind of entry is stored
 * twice, as an AuLogKind enum and as a LogType string. The constructor blanks every string and
 * sets DetailIndex to 0 and LogKind to AuLogKind.Completed, so an entry whose kind is never set
 * reads as completed.
 */
using System;
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 自動化ログ情報
    /// </summary>
    public class AutoUpdateLogInfo
    {
        private String computerName;
        /// <summary>
        /// Date and Time are plain strings, so sorting or comparing entries by them follows text
        /// order, not date arithmetic.
        /// </summary>
        private String date;
        private int detailIndex;
        private String detailInfo;
        /// <summary>
        /// LogKind and LogType are stored separately and nothing keeps them in step, so setting one
        /// leaves the other as it was.
        /// </summary>
        private AuLogKind logKind;
        private String logType;
        private String macAddress;
        private String time;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoUpdateLogInfo()
        {
            computerName = "";
            date = "";
            detailInfo = "";
            logType = "";
            macAddress = "";
            time = "";
            detailIndex = 0;
            logKind = AuLogKind.Completed;
        }

        /// <summary>
        /// コンピュータ名
        /// </summary>
        public String ComputerName
        {
            get { return computerName; }
            set { computerName = value; }
        }

        /// <summary>
        /// 実行日
        /// </summary>
        public String Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>
        /// 詳細情報ログ番号
        /// </summary>
        public int DetailIndex
        {
            get { return detailIndex; }
            set { detailIndex = value; }
        }
        /// <summary>
        /// 詳細情報
        /// </summary>
        public String DetailInfo
        {
            get { return detailInfo; }
            set { detailInfo = value; }
        }

        /// <summary>
        /// ログ種別
        /// </summary>
        public AuLogKind LogKind
        {
            get { return logKind; }
            set { logKind = value; }
        }

        /// <summary>
        /// ログ種別
        /// </summary>
        public String LogType
        {
            get { return logType; }
            set { logType = value; }
        }

        /// <summary>
        /// MACアドレス
        /// </summary>
        public String MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

        /// <summary>
        /// 実行時刻。
        /// hh:mm:ss
        /// </summary>
        public String Time
        {
            get { return time; }
            set { time = value; }
        }
    }
}
