/*
 * Declares no members; all behaviour comes from CommonStack.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class SSCStack : CommonStack
    {   
    }
}
