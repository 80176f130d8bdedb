/*
 * Builds a tree of nodes for the browser. Each node serializes its id, text, action and target,
 * icons, drag-and-drop lists, delayed-load status and child list, while the parent link, wrapped
 * Value and Status stay on the server. Add appends a child and sets its parent, and Clone copies a
 * node together with clones of its child nodes. The displayed text can come from an
 * ISetSSCTreeNodeNameText provider, which is queried again on every read, and an item count is
 * appended when one is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// Tree node.
    /// </summary>
    public class SSCTreeNode : SSCDataType, ICloneable
    {

        /// <summary>
        /// Shows the name followed by the count in parentheses. For example, name Users with
        /// itemCount 12 reads Users(12).
        /// </summary>
        private const string objectCountFormat = "{0}({1})";//product list显示形式

        private string idField = null;

        [Serialize(true)]
        public string id {
            get { return idField; }
            set { idField = value; }
        }

        private string nameField = null;

        private string nameTextField = null;

        /// <summary>
        /// Optional text source. When set, it overrides the stored name text on every read of text
        /// or nameText.
        /// </summary>
        private ISetSSCTreeNodeNameText setNodeTextField = null;

        public ISetSSCTreeNodeNameText SetNodeText
        {
            get { return setNodeTextField; }
            set { setNodeTextField = value; }
        }

        [Serialize(true)]
        public string text {
            get { 
                
                // The provider's result is written into nameTextField and stays there if the
                // provider is later removed.
                if (this.setNodeTextField != null)
                {
                    this.nameTextField = this.setNodeTextField.SetNameText();
                }
                // itemCount starts as string.Empty, so no count is shown until one is set. A null
                // count also shows none.
                if (string.IsNullOrEmpty(this.itemCountField))
                {
                    return nameTextField;
                }
                else
                {
                    return string.Format(objectCountFormat, nameTextField, itemCount);
                }
            }
        }

        public string nameText {
            get {
                if (this.setNodeTextField != null)
                {
                    this.nameTextField = this.setNodeTextField.SetNameText();
                }
                return nameTextField;
            }
            // With a provider set, a value stored here is overwritten on the next read.
            set { nameTextField = value; }
        }

        private string itemCountField = string.Empty;

        public string itemCount
        {
            get { return itemCountField; }
            set { itemCountField = value; }
        }

        private string actionField = null;

        [Serialize(true)]
        public string action {
            get { return actionField; }
            set { actionField = value; }
        }

        private string targetField = null;

        [Serialize(true)]
        public string target {
            get { return targetField; }
            set { targetField = value; }
        }

        private string openIconField = null;

        [Serialize(true)]
        public string openicon
        {
            get { return openIconField; }
            set { openIconField = value; }
        }

        private string iconField = null;

        [Serialize(true)]
        public string icon {
            get { return iconField; }
            set { iconField = value; }
        }

        private bool isTextNodeField = false;

        [Serialize(true)]
        public bool isTextNode {
            get { return isTextNodeField; }
            set { isTextNodeField = value; }
        }

        /// <summary>
        /// The list reference cannot be replaced from outside. Add is the path that also sets each
        /// child's parent.
        /// </summary>
        private IList childrenField = new ArrayList();

        [Serialize(true)]
        public IList children {
            get { return childrenField; }
        }

        /// <summary>
        /// Set by Add. It is not serialized, so the browser sees the tree through children alone.
        /// </summary>
        private SSCTreeNode parent = null;

        public SSCTreeNode Parent {
            get { return parent; }
        }

        /// <summary>
        /// 包装的树结构中的对象
        /// </summary>
        private object value = null;

        public object Value {
            get { return value; }
            set { this.value = value; }
        }

        private TreeNodeStatus status = TreeNodeStatus.Normal;

        public TreeNodeStatus Status {
            get {
                return status;
            }
            set {
                status = value;
            }
        }

        private string extensionDataField;
        [Serialize(true)]
        public string extensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        private string treeNodeTypeField;
        [Serialize(true)]
        public string treeNodeType
        {
            get { return treeNodeTypeField; }
            set { treeNodeTypeField = value; }
        }

        /// <summary>
        /// 制定了该结点能够接受哪些Action的拖拽操作接受类型，
        /// </summary>
        private string[] dropTargetField;
        [Serialize(true)]
        public string[] dropTarget {
            get { return dropTargetField; }
            set { dropTargetField = value; }
        }

        /// <summary>
        /// 制定了该节点能够接受哪些具体类型的Object进行拖拽，一般用inClasss来区分
        /// </summary>
        private string[] dropTargetActionField;
        [Serialize(true)]
        public string[] dropTargetAction {
            get { return dropTargetActionField; }
            set { dropTargetActionField = value; }
        }
        /// <summary>
        /// 结点延迟加载标志
        /// </summary>
        private TreeNodeDelayStatus delayStatusField = TreeNodeDelayStatus.WaitLoad;
        /// <summary>
        /// Every node starts as WaitLoad.
        /// </summary>
        [Serialize(true)]
        public TreeNodeDelayStatus delayStatus
        {
            get {
                return delayStatusField;
            }
            set {
                delayStatusField = value;
            }
        }



        public void Add(SSCTreeNode child) {
            // Null children are ignored. Otherwise the child is appended and its parent is set to
            // this node.
            if (child != null) {
                children.Add(child);
                child.parent = this;
            }
        }

        public void Add(List<SSCTreeNode> childNodes)
        {
            // A null or empty list adds nothing. Each entry goes through Add, so null entries are
            // skipped.
            if (childNodes != null && childNodes.Count > 0)
            {
                foreach (SSCTreeNode child in childNodes) {
                    Add(child);
                }
            }
        }

        public void Remove(SSCTreeNode child)
        {
            // Removes the first matching entry from children and does nothing if the node is
            // absent.
            children.Remove(child);
        }

        /// <summary>
        /// Copies the id, name, name text, item count, text provider, action, target and icons, and
        /// clones each child node recursively under the clone. The clone shares the parent and the
        /// wrapped Value with the original by reference.
        /// </summary>
        public object Clone()
        {
            SSCTreeNode clone = new SSCTreeNode();
            clone.idField = idField;
            clone.nameField = nameField;
            clone.nameTextField = nameTextField;
            clone.itemCountField = itemCountField;
            clone.setNodeTextField = setNodeTextField;
            clone.actionField = actionField;
            clone.targetField = targetField;
            clone.openIconField = openIconField;
            clone.iconField = iconField;

            // Entries that are not SSCTreeNode are left out of the clone's children.
            foreach (object child in childrenField) { 
                SSCTreeNode childNode = child as SSCTreeNode;
                if(childNode != null) {
                    clone.Add((SSCTreeNode)childNode.Clone());
                }
            }
            

            clone.parent = this.parent;
            clone.value = this.value;
            clone.status = this.status;

            return clone;
        }
      
    }
}
