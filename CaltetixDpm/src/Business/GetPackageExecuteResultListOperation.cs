/*
 * Fetches a page of package execution results, filtered by package type, name, MAC address and a
 * start and end time, and sorted by a key. The constructor only stores the nine values, and Do
 * copies them onto one command. A missing reply becomes an empty PackageExeResultListInfo, so
 * Result is non-null after Do. It needs no update lock ID and accepts callers whose permission
 * bits fit within 28.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	/// <summary>
	/// GetPackageExecuteResultListOperationクラス
	/// </summary>
   internal class GetPackageExecuteResultListOperation : Operation
    {
        private PackageExeResultListInfo _result;
        private int _actionType;
        private int _sortKey;
        private int _iRequestItems;
        private int _iBeginNum;
        private int _search_PackageType;
        private string _search_PackageName;
        private string _search_MacAddress;
        private string _search_StartDate;
        private string _search_EndDate;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="actionType">ActionType</param>
        /// <param name="sortKey">SortKey</param>
        /// <param name="iBeginNum">BeginNum</param>
        /// <param name="iRequestItems">RequestItems</param>
        /// <param name="search_PackageType">PackageType</param>
        /// <param name="search_PackageName">PackageName</param>
        /// <param name="search_MacAddress">MAC Address</param>
        /// <param name="search_StartDate">StartTime</param>
        /// <param name="search_EndDate">EndTime</param>
        public GetPackageExecuteResultListOperation(int actionType, int sortKey, int iRequestItems, int iBeginNum,
                                                    int search_PackageType, string search_PackageName, string search_MacAddress,
                                                    string search_StartDate, string search_EndDate)
        {
            this.ExecutePermissions = Permissions.AllUser;

            _actionType = actionType;
            _sortKey = sortKey;
            // The constructor takes the requested item count before the begin number. Both are
            // int, so a call that swaps them still compiles and asks for a different page.
            _iRequestItems = iRequestItems;
            _iBeginNum = iBeginNum;
            _search_PackageType = search_PackageType;
            _search_PackageName = search_PackageName;
            _search_MacAddress = search_MacAddress;
            // The dates stay strings and are not parsed or validated here; the manager receives
            // them as given.
            _search_StartDate = search_StartDate;
            _search_EndDate = search_EndDate;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            GetPackageExecuteResultListCommand cmd = new GetPackageExecuteResultListCommand();
            cmd.ManagerInfo = this.ManagerInfo;           
            // Each field maps to exactly one command property, so a new filter needs a field, a
            // constructor parameter and an assignment here.
            cmd.SendActionType = _actionType;
            cmd.SendSortKey = _sortKey;
            cmd.SendRequestItems = _iRequestItems;
            cmd.SendBeginNum = _iBeginNum;
            cmd.SendPackageType = _search_PackageType;
            cmd.SendPackageName = _search_PackageName;
            cmd.SendMACAddress = _search_MacAddress;
            cmd.SendStartTime = _search_StartDate;
            cmd.SendEndTime = _search_EndDate;

            this.ProtocolProcessor.SendCommand(cmd);
            // A null reply is logged as a warning rather than thrown, unlike
            // GetNetInfoOfCMPOperation.
            if (cmd.RecPakcages != null)
            {
                _result = cmd.RecPakcages;
            }
            else
            {
                _result = new PackageExeResultListInfo();
                DpmLog.Trace.WarnFormat("Receive RecPakcages is null. : {0}.Do", this.GetType().Name);
            }
        }

        /// <summary>
        /// Resultプロパティ
        /// </summary>
        public override object Result
        {
            // Null only before Do runs.
            get { return _result; }
        }
    }
}
