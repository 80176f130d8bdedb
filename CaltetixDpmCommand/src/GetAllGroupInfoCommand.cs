/*
 * New-API request (APIREQ_GetAllGroupInfo) whose results are two separate lists, one of computer
 * groups and one of scenario groups. Both auto-properties are null until assigned.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// グループのリストを取得する
    /// </summary>
    public class GetAllGroupInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public GetAllGroupInfoCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_GetAllGroupInfo;
        }

        public IList<IGroupInfo> ComputerGroupList { get; set; }

        public IList<IScenarioGroupInfo> ScenarioGroupList { get; set; }
    }
}
