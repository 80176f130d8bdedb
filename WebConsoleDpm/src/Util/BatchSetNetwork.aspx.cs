/*
 * URLs for the batch network setting page, with the ~/ virtual form of the action URL alongside
 * the relative one.
 */
namespace WebConsole.Dpm.Util
{
    public class BatchSetNetworkAction : BaseAction
    {
        public const string WEBURL = "Resource/Group/BatchSetNetwork.aspx";
        public const string ACTIONURL = "Resource/Group/Action/BatchSetNetworkAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Group/Action/BatchSetNetworkAction.aspx";
    }
}
