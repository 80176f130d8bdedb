using System.Web;

namespace WebConsole.Dpm.Business
{
    /// <summary>
    /// 表示左侧树列表对应的不同的视图
    /// </summary>
    public enum ViewType : int
    {
        ManagementView = 0,//资源、监视、管理
        ResourceView = 1,//资源视图
        MonitorView = 2,//监视视图
    }
}
