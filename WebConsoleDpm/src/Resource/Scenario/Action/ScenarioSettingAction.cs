using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Scenario.Action
{
    /// <summary>
    /// 脚本设置Action，常量、URL、方法映射等
    /// </summary>
    public class ScenarioSettingAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 编辑
        /// </summary>
        public const string EDITSCENARIO = "editscenario";

        /// <summary>
        /// 复制
        /// </summary>
        public const string COPYSCENARIO = "copyscenario";

        /// <summary>
        /// 添加
        /// </summary>
        public const string ADDSCENARIO = "addscenario";

        /// <summary>
        /// 创建文件夹
        /// </summary>
        public const string CREATEFOLDER = "createfolder";

        /// <summary>
        /// 改变脚本模板
        /// </summary>
        public const string CHANGEOS = "ChangeOS";

        /// <summary>
        /// 检查备份WIM映像是否存在
        /// </summary>
        public const string CHECKIMAGE = "checkimage";


        /// <summary>
        /// 编辑提交
        /// </summary>
        public const string SUBMIT_EDITSCENARIO = "submit_editscenario";

        /// <summary>
        /// 复制提交
        /// </summary>
        public const string SUBMIT_COPYSCENARIO = "submit_copyscenario";

        /// <summary>
        /// 添加提交
        /// </summary>
        public const string SUBMIT_ADDSCENARIO = "submit_addscenario";

        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Scenario/ScenarioSetting.aspx";

        /// <summary>
        /// 脚本设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Scenario/Action/ScenarioSettingAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
