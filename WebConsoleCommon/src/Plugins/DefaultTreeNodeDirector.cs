/*
 * Supplies the child objects of a tree node through two virtual lookups, one of them also taking a
 * tree identifier. Both return null here, and an object filter can be attached.
 */
using System.Collections.Generic;

namespace WebConsole.Common.Plugins
{
    public class DefaultTreeNodeDirector : ITreeNodeDirector
    {
        private IObjectFilter objectFilter;
        public IObjectFilter ObjectFilter
        {
            get { return objectFilter; }
            set { objectFilter = value; }
        }

        public virtual System.Collections.IList GetChidren(object parent)
        {
            return null;
        }

        public virtual System.Collections.IList GetChidren(object treeIdentifier, object parent)
        {
            return null;
        }
    }
}
