/*
 * Records tree nodes marked invisible and reports a node as filtered exactly when it was marked,
 * using a linear list search.
 */
using System.Collections;
using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.Perspective
{
    public class DPMTreeNodeFilter : ITreeNodeFilter
    {
        private IList invisableList = new ArrayList();

        /// <summary>
        /// Non-tree-node arguments become null; a null entry, stored once, then makes every such
        /// object count as filtered.
        /// </summary>
        public virtual void SetTreeNodeInvisable(object obj)
        {
            SSCTreeNode treeNode = obj as SSCTreeNode;
            if(! invisableList.Contains(treeNode))
            {
                invisableList.Add(treeNode);
            }
        }

        public virtual bool IsFiltered(object obj)
        {
            SSCTreeNode treeNode = obj as SSCTreeNode;
            if (! invisableList.Contains(treeNode))
            {
                return false;
            }
            return true;
        }
    }
}
