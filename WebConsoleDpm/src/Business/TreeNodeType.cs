using System.Web;

namespace WebConsole.Dpm.Business
{
    /// <summary>
    /// 标记树节点的类型。一般情况通过树节点的id可以知道它的类型。
    /// </summary>
    public enum TreeNodeType : int
    {
        /// <summary>
        /// 资源 监视 管理的根节点
        /// </summary>
        Manager = 0,
        /// <summary>
        /// 计算机列表组
        /// </summary>
        ComputerGroupList = 1,
        /// <summary>
        /// 场景组列表
        /// </summary>
        ScenarioGroupList = 2,
        /// <summary>
        /// 镜像目录
        /// </summary>
        Image = 3,
        /// <summary>
        /// 计算机组
        /// </summary>
        ComputerGroup = 4,
        /// <summary>
        /// 场景组
        /// </summary>
        ScenarioGroup = 5,
        /// <summary>
        /// 计算机
        /// </summary>
        Computer = 6,
        /// <summary>
        /// 场景
        /// </summary>
        Scenario = 7,
        /// <summary>
        /// 未配置计算机组
        /// </summary>
        NewComputerGroup = 8,
        /// <summary>
        /// 未配置计算机
        /// </summary>
        NewComputer = 9
    }
}
