using WebConsole.Common.Serialize;

namespace WebConsole.Common.Plugins
{
    /// <summary>
    /// 生成树结点的行为包，在具体的类中实现它
    /// </summary>
    public interface ITreeNodeMaker
    {
        /// <summary>
        /// 生成一个相关的空的树节点对象，不填充任何信息
        /// </summary>
        /// <returns>一个树节点对象，无填充信息</returns>
        SSCTreeNode CreateTreeNode();
        
        /// <summary>
        /// 生成一个相关的树节点对象，填充相关的中高等级信息如：侧边栏树结点中， 虚
        /// 拟机结点等。
        /// </summary>
        /// <param name="obj">一个对象，表示一个树结点</param>
        /// <returns>一个福建相关信息的树结点对象</returns>
        SSCTreeNode CreateTreeNode(object obj);

        /// <summary>
        /// 生成一个相关的树节点对象，填充相关的中高等级信息如：侧边栏树结点中， 虚
        /// 拟机结点等。
        /// </summary>
        /// <param name="obj">一个对象，表示一个树结点</param>
        /// <param name="treeIdentifier">一个可选对象，表示树，表示树是否多选</param>
        /// <returns>一个福建相关信息的树结点对象</returns>
        SSCTreeNode CreateTreeNode(object treeIdentifier, object obj);

        /// <summary>
        /// 当一个相关树节点生成之后， 按照相关策略完成填充
        /// </summary>
        /// <param name="node">回调函数的参数</param>
        void AfterCreateNode(SSCTreeNode node);

        /// <summary>
        /// 当一个相关树节点作为孩子结点添加到其父结点中之后，按照相关策略完成信息 的
        /// 填充
        /// </summary>
        /// <param name="node">回调函数的参数</param>
        void AfterAppendToParentNode(SSCTreeNode node);
    }
}
