/*
 * Holds the settings for one kind of tree node: director and maker objects, detail page and action
 * addresses, icons keyed by name and allowed child node types. The icon and child-type collections
 * are created with the object and have no setters, so they are never null and are filled through
 * the returned collection.
 */
using System.Collections.Generic;
using WebConsole.Common.Plugins;

namespace WebConsole.Dpm.Perspective
{
    public class DPMTreeNodeResource : ITreeNodeResource
    {
        private ITreeNodeDirector nodeDirector;
        private ITreeNodeMaker nodeMaker;
        private string detailUrl;
        private string detailActionUrl;
        
        public ITreeNodeDirector NodeDirector
        {
            get { return nodeDirector; }
            set { nodeDirector = value; }
        }

        public ITreeNodeMaker NodeMaker
        {
            get { return nodeMaker; }
            set { nodeMaker = value; }
        }

        public string DetailUrl
        {
            get { return detailUrl; }
            set { detailUrl = value; }
        }

        public string DetailActionUrl
        {
            get { return detailActionUrl; }
            set { detailActionUrl = value; }
        }
        
        /// <summary>
        /// The scenario group node maker reads the "Normal" key of this kind of map for its icon.
        /// </summary>
        private Dictionary<string, string> treeIcons = new Dictionary<string, string>();
        public IDictionary<string, string> TreeIcons
        {
            get { return treeIcons; }
        }

        private List<string> childNodeTypes = new List<string>();
        public IList<string> ChildNodeTypes
        {
            get { return childNodeTypes; }
        }
    }
}
