/*
 * Makes a view whose Init first asks its tree provider for a tree and stores it under the
 * TreeModel key, before the normal view initialisation runs.
 */
using WebConsole.Common.Serialize;

namespace WebConsole.Common.Plugins
{
   public class DefaultTreeView:DefaultView
    {
        public const string TreeModel = "TreeModel";
       private ITreeNodeProvider treeNodeProvider;
       public ITreeNodeProvider TreeNodeProvider
       {
           get { return treeNodeProvider; }
           set { treeNodeProvider = value; }
       }

       public override void Init()
       {
           // TreeNodeProvider must be set first. This line runs on every call, even when the
           // status makes base.Init do nothing.
           SSCTree tree = TreeNodeProvider.CreateTree();
           this[TreeModel] = tree;

           base.Init();
       }
    }
}
