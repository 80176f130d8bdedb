/*
 * Holds a serializable navigation tree, made of a root node and the id of the selected node, and
 * finds a node by id. The search is depth-first and pre-order: it tests a node before its children
 * and returns the first match it reaches.
 */
using System;
using System.Xml.Serialization;

using WebConsole.Common.Serialize;

namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// SSCTree tree model
    /// </summary>
    public class SSCTree : SSCDataType
    {
        /// <summary>
        /// Root of the tree. While it is null, every lookup returns null.
        /// </summary>
        private SSCTreeNode rootnodeField;

        /// <summary>
        /// Id of the selected node, stored as plain text. Nothing here checks that a node with this
        /// id exists in the tree.
        /// </summary>
        private string selectedField;

        /// <summary>
        /// tree root node
        /// </summary>
        [SerializeAttribute(true)]
        public SSCTreeNode rootnode
        {
            get
            {
                return this.rootnodeField;
            }
            set
            {
                this.rootnodeField = value;
            }
        }

        /// <summary>
        /// 被选中节点的Id
        /// </summary>
        [SerializeAttribute(true)]
        public string selected
        {
            get
            {
                return this.selectedField;
            }
            set
            {
                this.selectedField = value;
            }
        }

        /// <summary>
        /// Seek SSCTreeNode by ID.
        /// </summary>
        /// <param name="id">If no node matches the id, the method returns null.</param>
        /// <returns></returns>
        public SSCTreeNode GetTreeNodeById(string id)
        {
            // Starts the search at the current root. A null id throws ArgumentNullException even
            // when the tree is empty, because the id check runs before the root check.
            return GetTreeNodeById(id, this.rootnodeField);
        }

        /// <summary>
        /// Seek SSCTreeNode by ID.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        private SSCTreeNode GetTreeNodeById(string id, SSCTreeNode root)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (root == null)
            {
                return null;
            }

            // Strings are compared ordinally and case-sensitively, so "Node1" does not match
            // "node1".
            if (id.Equals(root.id))
            {
                return root;
            }
            else
            {
                if (root.children != null && root.children.Count > 0)
                {
                    // Children are searched in list order and the first subtree that yields a
                    // match wins. With duplicate ids, the node reached first in pre-order is
                    // returned, so a parent "A" is found before a child that is also "A".
                    foreach (SSCTreeNode node in root.children)
                    {
                        SSCTreeNode tempNode = GetTreeNodeById(id, node);

                        if (tempNode != null)
                        {
                            return tempNode;
                        }
                    }
                }
                // Reached when this node and all of its subtrees fail to match. The recursion
                // depth equals the depth of the tree.
                return null;
            }
        }
    }
}
