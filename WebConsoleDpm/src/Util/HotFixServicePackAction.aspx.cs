/*
 * Page and action URLs for the hot-fix and service-pack page, relative to the application root.
 */
namespace WebConsole.Dpm.Util
{
    public class HotFixServicePackAction : BaseAction
    {
        public const string WEBURL = "Resource/Computer/HotFixServicePack.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/HotFixServicePackAction.aspx";
    }
}
