/*
 * Derives from the common stack, adding only a parameterless constructor.
 */
using System.Web;

namespace WebConsole.Dpm.Util
{
    public class SSCStack : WebConsole.Common.Util.CommonStack
    {
        public SSCStack() : base()
        {
        }
    }
}
