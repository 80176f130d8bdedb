/*
 * Defines two kinds of data holder used around computers: the criteria for a computer search, and
 * multicast log records together with a list that wraps them. A search carries a target identifier
 * plus flags that ask for power state and agent status alongside the result. Each FileLogInfo
 * describes one multicast run, covering start and end time, target MAC and UUID, command line,
 * status, error code and result. FileLogListInfo pairs an array of these with a total count that
 * is stored separately. The log classes are marked Serializable, so runtime serialization can copy
 * them whole.
 */
using System;
using System.Xml.Serialization;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// コンピュータ検索条件
    /// </summary>
    public class ComputerSearchInfo
    {
        /// <summary>
        /// Starts as a non-null identifier built from an empty string, so ID can be read before any
        /// search target is chosen.
        /// </summary>
        private ComputerIdentifier id = new ComputerIdentifier(string.Empty);
        
        /// <summary>
        /// 管理対象ID (packetModelとの変換用)
        /// </summary>
        public ComputerIdentifier ID
        {
            set
            {
                id = value;
            }
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Not set in the constructor, so it holds the enum's zero value until assigned.
        /// </summary>
        private GetPowerStatusKind getPowerStatus;
        /// <summary>
        /// 電源状態取得方式
        /// </summary>
        public GetPowerStatusKind GetPowerStatus
        {
            set
            {
                getPowerStatus = value;
            }
            get
            {
                return getPowerStatus;
            }
        }

        private bool getAgentStatus;
        /// <summary>
        /// クライアント稼動状態取得要求
        /// </summary>
        public bool GetAgentStatus
        {
            set
            {
                getAgentStatus = value;
            }
            get
            {
                return getAgentStatus;
            }
        }

        public ComputerSearchInfo()
        {
            // Agent status is not requested unless a caller turns it on. False is also the field's
            // default, so this line only makes that choice explicit.
            getAgentStatus = false;
        }
    }

    /// <summary>
    /// マルチキャストログ
    /// </summary>
    [Serializable()]
    public class FileLogInfo
    {
        /// <summary>
        /// Start and end times are kept as strings, so no date parsing or ordering check happens
        /// here.
        /// </summary>
        private string dateTime;
        
        /// <summary>
        /// マルチキャスト開始日時
        /// </summary>
        public string DateTime
        {
            set
            {
                dateTime = value;
            }
            get
            {
                return dateTime;
            }
        }

        private string macAddress;
        
        /// <summary>
        /// マルチキャスト先のMAC
        /// </summary>
         public string MacAddress
        {
            set
            {
                macAddress = value;
            }
            get
            {
                return macAddress;
            }
        }
         
         private string uuid;
         /// <summary>
         /// マルチキャスト先のUUID
         /// </summary>
         public string UUID
         {
             set
             {
                 uuid = value;
             }
             get
             {
                 return uuid;
             }
         }

        private string endDateTime;
        
        /// <summary>
        /// マルチキャスト終了日時
        /// </summary>
        public string EndDateTime
        {
            set
            {
                endDateTime = value;
            }
            get
            {
                return endDateTime;
            }
        }

        private FileOperateType statusKind;
        
        /// <summary>
        /// マルチキャスト状態
        /// </summary>
        public FileOperateType StatusKind
        {
            set
            {
                statusKind = value;
            }
            get
            {
                return statusKind;
            }
        }

        private string cmdLine;
        
        /// <summary>
        /// マルチキャストのコマンドライン
        /// </summary>
        public string CmdLine
        {
            set
            {
                cmdLine = value;
            }
            get
            {
                return cmdLine;
            }
        }

        private string detailInfo;
        
        /// <summary>
        /// マルチキャストの詳細情報
        /// </summary>
        public string DetailInfo
        {
            set
            {
                detailInfo = value;
            }
            get
            {
                return detailInfo;
            }
        }

        private int errorCode;
        
        /// <summary>
        /// マルチキャストのエラーコード
        /// </summary>
        public int ErrorCode
        {
            set
            {
                errorCode = value;
            }
            get
            {
                return errorCode;
            }
        }

        private string machineName;
        /// <summary>
        /// 対象名
        /// </summary>
        public string MachineName
        {
            set { machineName = value; }
            get { return machineName; }
        }

        private int index;
        /// <summary>
        /// ログの情報
        /// </summary>
        public int Index
        {
            get { return index; }
            set { this.index = value; }
        }

        private string result;
        /// <summary>
        /// 結果
        /// </summary>
        public string Result
        {
            get { return this.result; }
            set { this.result = value; }
        }

        /// <summary>
        /// Sets every string except uuid and machineName to empty, so those two stay null. The
        /// status starts as GetInfor, and the error code and index start at 0. DetailInfo is set
        /// through its property, which only assigns the field.
        /// </summary>
        public FileLogInfo()
        {
            this.dateTime = "";
            this.macAddress = "";
            this.endDateTime = "";
            this.statusKind = FileOperateType.GetInfor;
            this.cmdLine = "";
            this.DetailInfo = "";
            this.errorCode = 0;
            this.result = "";
        }
    }

    /// <summary>
    /// マルチキャストログのリスト
    /// </summary>
    [Serializable()]
    public class FileLogListInfo
    {
        /// <summary>
        /// Stored separately from LogInfos, so nothing here keeps it equal to the array length. It
        /// can read 25 while the array holds 10, and callers must treat it as a value of its own.
        /// </summary>
        private int totalCount;
        /// <summary>
        /// トータルログ数
        /// </summary>
        public int TotalCount
        {
            get
            {
                return totalCount;
            }
            set
            {
                totalCount = value;
            }
        }

        private FileLogInfo[] logInfos;
        /// <summary>
        /// ログ情報のリスト
        /// </summary>
        public FileLogInfo[] LogInfos
        {
            get
            {
                return logInfos;
            }
            set
            {
                logInfos = value;
            }
        }

        public FileLogListInfo()
        {
            this.totalCount = 0;
            // Uses an empty array rather than null, so a fresh list can be enumerated at once; the
            // setter still accepts null.
            this.logInfos = new FileLogInfo[0];
        }
    }
}
