using System.Xml.Serialization;
using WebConsole.Common.Plugins;

namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// 树节点异步延迟加载标志
    /// </summary>
    public enum TreeNodeDelayStatus
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown=0,

        /// <summary>
        /// 等到加载
        /// </summary>
        WaitLoad=1,

        /// <summary>
        /// 已展开
        /// </summary>
        Expand=2,

        /// <summary>
        /// 已折叠
        /// </summary>
        Collapse=3,

        /// <summary>
        /// 叶子
        /// </summary>
        Leaf=4,

        /// <summary>
        /// 永久无孩子
        /// </summary>
        NoChildForever=5,

        // Names the console's tree builders use for the states above.
        // Children shown open:
        expanded = Expand,
        IsAllExpand = Expand,
        expanded_delay = Expand,
        UnLoaded = Expand,          // set where the children were just added
        // Children held but closed:
        collapsed = Collapse,
        IsCollapse = Collapse,
        // Still to be loaded; BodyAction keeps this state instead of marking the node a leaf:
        notRemove = WaitLoad,
        // No children now:
        NoChildrenNode = Leaf,
        none = Leaf,
        Loaded = Leaf,
        _2ndLoaded = Leaf,
        // Nodes that never get children (image node, monitor and management list nodes):
        _3rdLoaded = NoChildForever,
        NotDelay = NoChildForever,
        TreeNodeDelayStatus_ChildNodeOnly = NoChildForever
    };

    /// <summary>
    /// 树节点状态枚举，正常/警告/严重
    /// </summary>
    public enum TreeNodeStatus
    { 
        /// <summary>
        /// 正常，绿色叉
        /// </summary>
        Normal=0, 
        
        /// <summary>
        /// 警告，橙色叹号
        /// </summary>
        Warning=1,
        
        /// <summary>
        /// 请求，红色叉
        /// </summary>
        Error=2 
    };

     /// <summary>
     /// 树的设置和显示模式
     /// </summary>
    public interface ISetSSCTreeNodeNameText
    {
        /// <summary>
        /// 返回树的名称字符串，例如"虚拟机列表"
        /// </summary>
        /// <returns>树的名称字符串</returns>
        string SetNameText();
    }
}
