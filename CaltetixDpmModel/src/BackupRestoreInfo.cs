/*
 * Carries one page of a backup/restore scenario list: the total count of matching records, the
 * current page number, the machines on the page and their scenario status. The constructor sets
 * both numbers to 0, an empty AssignmentMachine array and a new ScenarioStatusInfo, so an unfilled
 * instance is an empty result rather than a set of nulls. ScenarioStatusInfos holds one
 * ScenarioStatusInfo object, not an array.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// バックアップ/リストアシナリオ一覧
    /// </summary>
    public class BackupRestoreInfo
    {
        private int totalCount;
        private int pageNum;
        private AssignmentMachine[] assignmentMachines;
        private ScenarioStatusInfo scenarionStatusInfos;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BackupRestoreInfo()
        {
            this.totalCount = 0;
            this.pageNum = 0;
            this.assignmentMachines = new AssignmentMachine[0];
            this.scenarionStatusInfos = new ScenarioStatusInfo();
        }

        /// <summary>
        /// 該当データ件数を取得
        /// </summary>
        public int TotalCount
        {
            get { return this.totalCount; }
            set { this.totalCount = value; }
        }

        /// <summary>
        /// 現在のページ番号
        /// </summary>
        public int PageNum
        {
            get { return this.pageNum; }
            set { this.pageNum = value; }
        }

        /// <summary>
        /// 端末情報配列
        /// </summary>
        public AssignmentMachine[] AssignmentMachines
        {
            get { return this.assignmentMachines; }
            set { this.assignmentMachines = value; }
        }

        /// <summary>
        /// 配信状況配列
        /// </summary>
        public ScenarioStatusInfo ScenarioStatusInfos
        {
            get { return scenarionStatusInfos; }
            set { this.scenarionStatusInfos = value; }
        }
    }
}
