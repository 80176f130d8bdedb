/*
 * Groups the three parts a tree builder draws on, a node filter, a director for children and a
 * node maker, as settable properties. The abstract CreateTree must return the finished SSCTree;
 * DefaultTreeView calls it during its Init.
 */
using WebConsole.Common.Serialize;

namespace WebConsole.Common.Plugins
{
    public abstract class DefaultTreeNodeProvider : ITreeNodeProvider
    {
        private ITreeNodeFilter filter;
        public ITreeNodeFilter Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        private ITreeNodeDirector director;
        public ITreeNodeDirector Director
        {
            get { return director; }
            set { director = value; }
        }

        private ITreeNodeMaker nodeMaker;
        public ITreeNodeMaker NodeMaker
        {
            get { return nodeMaker; }
            set { nodeMaker = value; }
        }

        public abstract SSCTree CreateTree();
    }
}
