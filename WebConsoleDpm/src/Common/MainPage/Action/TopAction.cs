/*
 * Holds only the relative path of TopAction.aspx, plus the keys inherited from BaseAction.
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Common.MainPage.Action
{
    public class TopAction:BaseAction
    {
        #region URL常量定义
        public const string ACTIONURL = "Common/MainPage/Action/TopAction.aspx";
        #endregion
    }
}
