/*
 * Supplies the DPM pieces plugged into the common tree framework. DPMTreeNodeResource holds one
 * node kind's icons, child types, detail URLs and optional director and maker. DPMTreeNodeMaker
 * turns a data object into an SSCTreeNode using those resources: stored TreeNodeItem records go
 * through DPMTreeUtil.CreateTreeNodeByTreeNodeItem, while other objects use their resource's own
 * maker when one is set.
 */
using System.Collections.Generic;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Business;
using log4net;
using Caltetix.Dpm;
using System.Web;
using Spring.Context;

namespace WebConsole.Dpm.Perspective
{
    public class DPMTreeNodeResource : ITreeNodeResource
    {
        /// <summary>
        /// Both collections start empty and have no setters; they are filled through the returned
        /// IDictionary and IList references, so changes made through the getters stay on the
        /// resource.
        /// </summary>
        private Dictionary<string, string> treeIcons = new Dictionary<string, string>();
        private List<string> childNodeTypes = new List<string>();
        /// <summary>
        /// Stays null unless assigned; DPMTreeNodeMaker checks NodeMaker for null before delegating
        /// to it.
        /// </summary>
        private WebConsole.Common.Plugins.ITreeNodeDirector nodeDirector;
        private WebConsole.Common.Plugins.ITreeNodeMaker nodeMaker;
        private string detailUrl;
        private string detailActionUrl;

        #region public property

        public WebConsole.Common.Plugins.ITreeNodeDirector NodeDirector
        {
            get
            {
                return nodeDirector;
            }
            set
            {
                nodeDirector = value;
            }
        }
        /// <summary>
        /// 返回ITreeNodeMaker对象
        /// </summary>
        public WebConsole.Common.Plugins.ITreeNodeMaker NodeMaker
        {
            get
            {
                return nodeMaker;
            }
            set
            {
                nodeMaker = value;
            }
        }
        public string DetailUrl
        {
            get
            {
                return detailUrl;
            }
            set
            {
                detailUrl = value;
            }
        }
        public string DetailActionUrl
        {
            get
            {
                return detailActionUrl;
            }
            set
            {
                detailActionUrl = value;
            }
        }
        /// <summary>
        /// 返回treeIcons对象
        /// </summary>
        public IDictionary<string, string> TreeIcons
        {
            get
            {
                return treeIcons;
            }
        }
        /// <summary>
        /// 返回 某一ID节点在树中的唯一性
        /// </summary>
        public IList<string> ChildNodeTypes
        {
            get
            {
                return this.childNodeTypes;
            }
        }
        #endregion
    }

    /// <summary>
    /// Inherits all behaviour from DefaultView unchanged.
    /// </summary>
    public class DPMView : WebConsole.Common.Plugins.DefaultView
    {
        
    }

    public class DPMTreeNodeMaker : WebConsole.Common.Plugins.DefaultTreeNodeMaker
    {
        /// <summary>
        /// Returns null when the object has no configured resource.
        /// </summary>
        public override WebConsole.Common.Serialize.SSCTreeNode CreateTreeNode(object viewType, object obj)
        {
            SSCTreeNode node = null;
            TreeNodeItem treeNodeItem = obj as TreeNodeItem;
            if (treeNodeItem != null)
            {
                node = DPMTreeUtil.CreateTreeNodeByTreeNodeItem(viewType, treeNodeItem);
            }
            else
            {
                node = CreateTreeNodeByTargetObject(viewType, obj);
            }

            return node;
            
        }

        private SSCTreeNode CreateTreeNodeByTargetObject(object viewType, object obj)
        {
            SSCTreeNode retNode = null;

            // The object here is never a TreeNodeItem, so GetTreeResource resolves it by its
            // string value or its class name.
            ITreeNodeResource nodeResource = DPMTreeUtil.GetTreeResource(viewType, obj);
            if (nodeResource != null)
            {

                // A resource with its own maker takes over node creation entirely. Without one, a
                // bare node gets the "Normal" icon, if defined, and holds the object as its Value,
                // with no id or name set.
                WebConsole.Common.Plugins.ITreeNodeMaker nodeMaker = nodeResource.NodeMaker;
                if (nodeMaker == null)
                {
                    retNode = new SSCTreeNode();
                    if (nodeResource.TreeIcons.ContainsKey("Normal"))
                        retNode.icon = nodeResource.TreeIcons["Normal"];

                    retNode.Value = obj;
                }
                else
                {
                    retNode = nodeMaker.CreateTreeNode(viewType, obj);
                }
            }

            return retNode;

        }
    }
}
