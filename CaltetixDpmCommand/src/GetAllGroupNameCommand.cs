/*
 * Old-API request (GetAllGroupName) with no inputs. Group names and scenario names arrive together
 * in one GroupAndScenarioNames object, which is null until assigned.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータグループの名前を全て取得する
    /// </summary>
    public class GetAllGroupNameCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public GetAllGroupNameCommand()
        {
            SendRequestID = GetAllGroupName;
            IsOldApi = true;
            SendRequestType = 0;
        }

        private GroupAndScenarioNames recGroupAndScenarioNames;
        /// <summary>
        /// グループ、シナリオの名称リスト
        /// </summary>
        public GroupAndScenarioNames RecGroupAndScenarioNames { get { return recGroupAndScenarioNames; } set { recGroupAndScenarioNames = value; } }

    }
}
