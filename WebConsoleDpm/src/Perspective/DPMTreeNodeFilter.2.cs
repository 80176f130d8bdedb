/*
 * Keeps a list of tree nodes to hide. SetTreeNodeInvisable adds a node once, and IsFiltered
 * reports whether that node was added.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.Perspective
{
    public class DPMTreeNodeFilter : ITreeNodeFilter
    {
        private IList invisableList = new ArrayList();

        public virtual void SetTreeNodeInvisable(object obj)
        {
            SSCTreeNode node = obj as SSCTreeNode;
            // Contains compares with Equals, so adding the same node twice keeps a single entry.
            if (!invisableList.Contains(node))
                invisableList.Add(node);
        }

        public virtual bool IsFiltered(object obj)
        {
            SSCTreeNode node = obj as SSCTreeNode;
            if (!invisableList.Contains(node))
                return false;
            return true;
        }

    }
}
