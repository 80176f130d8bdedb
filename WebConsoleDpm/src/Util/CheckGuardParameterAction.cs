/*
 * Holds only the guard parameter check action address, under Common.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class CheckGuardParameterAction : BaseAction
    {
        public const string ACTIONURL = "Common/GuardParameterAction/CheckGuardParameterAction.aspx";
    }
}
