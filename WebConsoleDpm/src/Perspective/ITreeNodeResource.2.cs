using System.Collections.Generic;
using System.Web;
using WebConsole.Common.Plugins;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// 资源、监视、管理透视树节点资源
    /// </summary>
    public interface ITreeNodeResource
    {
        /// <summary>
        /// 树节点操作工具
        /// </summary>
        ITreeNodeDirector NodeDirector { get; set; }

        /// <summary>
        /// 依据具体的数据生成树节点
        /// </summary>
        ITreeNodeMaker NodeMaker { get; set; }

        /// <summary>
        /// 详细页面路径
        /// </summary>
        string DetailUrl { get; set; }
        /// <summary>
        /// 详细页面的Action URL
        /// </summary>
        string DetailActionUrl { get; set; }

        /// <summary>
        /// 树的图标 key为树节点的类型
        /// </summary>
        IDictionary<string, string> TreeIcons { get; }
        
        /// <summary>
        /// 子节点类型
        /// </summary>
        IList<string> ChildNodeTypes { get; }
    }
}
