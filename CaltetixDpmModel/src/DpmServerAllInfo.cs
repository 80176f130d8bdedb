/*
 * Gathers everything read from the DPM server that the console needs into one object: manager and
 * server details, virus-guard settings, the remaining trial period, the viewer's update privilege,
 * and full lists of groups, computers, scenarios, unregistered computers and images. The
 * constructor gets the two interface-typed members from ResourceFactory and starts four of the
 * lists empty, so callers can add to them at once. The guard and the image list begin null. Every
 * property is a plain get/set over its field, so whoever assembles the data replaces whole lists
 * or sub-objects, and every reader gets the same list instance rather than a copy.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// DPMサーバ上のすべてのデータを集めて、機能ごとに必要なデータ構成へ編成
    /// </summary>
    public class DpmServerAllInfo
    {
        /// <summary>
        /// DPMサーバマネージャ情報
        /// </summary>
        private IDpmManagerInfo manager;

        /// <summary>
        /// Stays null until the Guard setter runs, because the constructor does not create one.
        /// </summary>
        private GuardParameter guard;
        /// <summary>
        /// Holds 0 after construction; the unit is not fixed anywhere in this class.
        /// </summary>
        private int trialPeriod;
        private bool isUpdatePrivilege;
        private System.Collections.Generic.IList<IGroupInfo> allGroups;
        private System.Collections.Generic.IList<IComputerInfo> allComputers;
        private System.Collections.Generic.IList<IScenarioInfo> allScenarios;
        private System.Collections.Generic.IList<IComputerInfo> allNewComputers;
        private System.Collections.Generic.IList<IImageInfo> allImages;

        /// <summary>
        /// Both interface members come from ResourceFactory keyed by their interface type, and each
        /// result is cast back. A factory result that does not implement the interface therefore
        /// makes the constructor throw InvalidCastException. allImages is not created here, so
        /// AllImages returns null until it is assigned.
        /// </summary>
        public DpmServerAllInfo()
        {
            manager = (IDpmManagerInfo)ResourceFactory.CreateObject(typeof(IDpmManagerInfo));
            // Assigns the field declared further down the class; where a field is declared in a C#
            // class has no effect on this.
            dpmServerInfo = (IDpmServerInfo)ResourceFactory.CreateObject(typeof(IDpmServerInfo));
            trialPeriod = 0;
            isUpdatePrivilege = false;
            allGroups = new System.Collections.Generic.List<IGroupInfo>();
            allComputers = new System.Collections.Generic.List<IComputerInfo>();
            allScenarios = new System.Collections.Generic.List<IScenarioInfo>();
            allNewComputers = new System.Collections.Generic.List<IComputerInfo>();
        }

        public IDpmManagerInfo Manager
        {
            set
            {
                manager = value;
            }
            get
            {
                return manager;
            }
        }

        private IDpmServerInfo dpmServerInfo;
        /// <summary>
        /// DPMサーバ情報
        /// </summary>
        public IDpmServerInfo DpmServerInfo
        {
            get { return dpmServerInfo; }
            set { dpmServerInfo = value; }
        }

        /// <summary>
        /// ウィルスガード情報
        /// </summary>
        public GuardParameter Guard
        {
            set
            {
                guard = value;
            }
            get
            {
                return guard;
            }
        }

        /// <summary>
        /// 残りの試用期間
        /// </summary>
        public int TrialPeriod
        {
            set
            {
                trialPeriod = value;
            }
            get
            {
                return trialPeriod;
            }
        }

        /// <summary>
        /// 参照者の予想権限
        /// </summary>
        public bool IsUpdatePrivilege
        {
            set
            {
                isUpdatePrivilege = value;
            }
            get
            {
                return isUpdatePrivilege;
            }
        }

        /// <summary>
        /// すべてのグループ
        /// </summary>
        public System.Collections.Generic.IList<IGroupInfo> AllGroups
        {
            // Replaces the list reference wholesale and accepts null, which later reads will then
            // return.
            set
            {
                allGroups = value;
            }
            get
            {
                return allGroups;
            }
        }

        /// <summary>
        /// すべての管理対象
        /// </summary>
        public System.Collections.Generic.IList<IComputerInfo> AllComputers
        {
            set
            {
                allComputers = value;
            }
            get
            {
                return allComputers;
            }
        }

        /// <summary>
        /// すべてのシナリオ
        /// </summary>
        public System.Collections.Generic.IList<IScenarioInfo> AllScenarios
        {
            set
            {
                allScenarios = value;
            }
            get
            {
                return allScenarios;
            }
        }

        /// <summary>
        /// すべての未登録管理対象
        /// </summary>
        public System.Collections.Generic.IList<IComputerInfo> AllNewComputers
        {
            set
            {
                allNewComputers = value;
            }
            get
            {
                return allNewComputers;
            }
        }

        /// <summary>
        /// すべてのイメージ
        /// </summary>
        public System.Collections.Generic.IList<IImageInfo> AllImages
        {
            set
            {
                allImages = value;
            }
            get
            {
                return allImages;
            }
        }
    }
}
