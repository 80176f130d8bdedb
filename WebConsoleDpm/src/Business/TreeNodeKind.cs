/*
 * Enumerates tree node kinds; Unknown, listed first, is the default zero value.
 */
using System.Web;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.Business
{
    public enum TreeNodeKind
    {
        Unknown,
        Resource_Computer,
        Resource_ScenarioGroupList,
    }
}
