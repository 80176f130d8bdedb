/*
 * Provides the node-building hooks of a tree: three virtual CreateTreeNode forms and two
 * callbacks. The forms take no input, a business object, or a tree identifier with an object. The
 * callbacks run after a node is made and after it joins its parent. Every form here returns null
 * and the callbacks do nothing.
 */
using WebConsole.Common.Serialize;


namespace WebConsole.Common.Plugins
{
    public class DefaultTreeNodeMaker : ITreeNodeMaker
    {
        /// <summary>
        /// 通用的创建节点。对于不需要业务数据就能得到结果的树可以用。
        /// </summary>
        /// <returns></returns>
        public virtual SSCTreeNode CreateTreeNode()
        {
            return null;
        }

        /// <summary>
        /// 通过传入业务对象创建节点
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual SSCTreeNode CreateTreeNode(object obj)
        {
            return null;
        }

        public virtual void AfterCreateNode(SSCTreeNode node)
        {
        }

        public virtual void AfterAppendToParentNode(SSCTreeNode node)
        {
        }

        public virtual SSCTreeNode CreateTreeNode(object treeIdentifier, object obj)
        {
            return null;
        }
    }
}
