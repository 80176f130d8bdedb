using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 计算机设置Action，常量、URL、方法映射等
    /// </summary>
    public class ComputerSettingAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 添加初始化
        /// </summary>
        public const string ADDNEWCMP = "addNewComputer";

        /// <summary>
        /// 批量添加初始化
        /// </summary>
        public const string ADDMULTINEWCMP = "addMultiNewComputer";

        /// <summary>
        /// 刷新待分配脚本树
        /// </summary>
        public const string INITSNRTREE = "initSnrTree";

        /// <summary>
        /// 添加
        /// </summary>
        public const string SUBMIT_ADD = "submit_add";

        /// <summary>
        /// 编辑
        /// </summary>
        public const string SUBMIT_EDIT = "submit_edit";

        /// <summary>
        /// 添加提交
        /// </summary>
        public const string SUBMIT_ADDNEWCMP = "submit_addNewComputer";

        /// <summary>
        /// 批量添加提交
        /// </summary>
        public const string SUBMIT_ADDMULTINEWCMP = "submit_addMultiNewComputer";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Computer/ComputerSetting.aspx";

        /// <summary>
        /// 计算机设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Computer/Action/ComputerSettingAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
