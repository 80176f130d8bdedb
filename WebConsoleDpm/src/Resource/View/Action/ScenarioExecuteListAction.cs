using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
    /// <summary>
    /// 脚本执行情况Action类型
    /// </summary>
    public class ScenarioExecuteListAction : BaseAction
    {
        /// <summary>
        /// 按状态查看
        /// </summary>
        public const string GETTABLEBYSTATUS = "gettablebystatus";

        /// <summary>
        /// 自动刷新列表页面
        /// </summary>
        public const string AUTOREFRESH = "autorefresh";

        /// <summary>
        /// 脚本执行情况的action
        /// </summary>
        public const string ACTIONURL = "Resource/View/Action/ScenarioExecuteListAction.aspx";
    }
}
