/*
 * Builds the resource view tree for the active server of the current session. It creates a root
 * node for that server and, unless DPMUtility.GetTrialPeriod returns -2, adds three children under
 * it: computer groups, scenario groups and images. Group counts and group subtrees come from one
 * summary call to the server, and that summary is passed on to
 * CreateResourceViewComputerGroupSubTree and CreateResourceViewScenarioGroupSubTree. The finished
 * tree is filtered, wrapped in an SSCTree, stored in the session's state and returned.
 */
using System.Web;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Perspective
{
    public class ResourceTreeNodeProvider : DPMTreeNodeProvider
    {
        /// <summary>
        /// リソースビューのツリー作成処理
        /// </summary>
        /// <returns>リソースツリー</returns>
        override public SSCTree CreateTree()
        {
            // The API is looked up by session ID, so this method needs a request with session
            // state, because HttpContext.Current.Session must not be null here.
            Caltetix.Dpm.Model.IDpmManagerInfo servInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).ActiveDpmServer;
            SSCTreeNode rootnode = this.NodeMaker.CreateTreeNode(ViewType.ResourceView, servInfo);
            // useRootnode is the same object as rootnode, so the children added below are also
            // seen through useRootnode when it is filtered and returned.
            SSCTreeNode useRootnode = rootnode;

            // When GetTrialPeriod returns -2, none of the children are added and the tree is only
            // the server root node.
            if (WebConsole.Dpm.Util.DPMUtility.GetTrialPeriod() != -2)
            {
                // リソースのグルーピングをまとめてサーバから取得する
                var summary = Caltetix.Dpm.DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).
                    Resource.GetResourceTreeSummaryInfo();

                // ルートノードにコンピュータグループリストノードを追加
                var computergroupRootNode = this.NodeMaker.CreateTreeNode(ViewType.ResourceView, "ComputerGroupRoot");
                // Each child id is built from the root id, a fixed suffix ("00000001", "00000002",
                // "00000003") and its node type, which keeps the three sibling ids distinct.
                computergroupRootNode.id = WebConsole.Dpm.Util.DPMUtility.CreateTreeNodeId(rootnode.id,
                    TreeID.Resource_ComputerGroupRootID, TreeNodeType.ComputerGroupList);
                computergroupRootNode.SetNodeText = new SetResourceComputerGroupRootNodeNameText();
                computergroupRootNode.itemCount = summary.ComputerRootGroupCount.ToString();
                // With zero or fewer root groups, the node is marked _2ndLoaded; otherwise it
                // keeps the delayStatus that CreateTreeNode gave it.
                if (0 >= summary.ComputerRootGroupCount)
                {
                    // もともとの仕組みでいうところの、Children.Countが０だった場合の処理
                    computergroupRootNode.delayStatus = TreeNodeDelayStatus._2ndLoaded;
                }
                rootnode.Add(computergroupRootNode);

                // コンピュータグループリストノード＞コンピュータグループノードを作成する
                this.CreateResourceViewComputerGroupSubTree(computergroupRootNode, servInfo,
                    summary.ComputerGroupRoot.Children, summary.NewComputerCount);

                // ルートノードにシナリオグループリストノードを追加
                var scenariogroupRootNode = this.NodeMaker.CreateTreeNode(ViewType.ResourceView, "ScenarioGroupRoot");
                scenariogroupRootNode.id = WebConsole.Dpm.Util.DPMUtility.CreateTreeNodeId(rootnode.id,
                    TreeID.Resource_ScenarioGroupRootID, TreeNodeType.ScenarioGroupList);
                scenariogroupRootNode.SetNodeText = new SetResourceScenarioGroupRootNodeNameText();
                scenariogroupRootNode.itemCount = summary.ScenraioRootGroupCount.ToString();
                if (0 >= summary.ScenraioRootGroupCount)
                {
                    scenariogroupRootNode.delayStatus = TreeNodeDelayStatus._2ndLoaded;
                }
                rootnode.Add(scenariogroupRootNode);

                // シナリオグループリストノード＞シナリオグループノードを作成する
                this.CreateResourceViewScenarioGroupSubTree(scenariogroupRootNode, servInfo,
                    summary.ScenarioGroupRoot.Children);

                // ルートノードにイメージノードを追加
                var imageNode = this.NodeMaker.CreateTreeNode(ViewType.ResourceView, "Image");
                imageNode.id = WebConsole.Dpm.Util.DPMUtility.CreateTreeNodeId(rootnode.id,
                    TreeID.Resource_ImageID, TreeNodeType.Image);
                imageNode.SetNodeText = new SetResourceImageNodeNameText();
                // The image node gets no itemCount and is always marked _3rdLoaded, whatever the
                // summary contains.
                imageNode.delayStatus = TreeNodeDelayStatus._3rdLoaded;
                rootnode.Add(imageNode);
            }

            // NodeFilter runs only after all children are attached, so it works on the complete
            // tree.
            NodeFilter(useRootnode);

            SSCTree tree = new SSCTree();
            // The tree is then stored in the session's state under "ResourceView_TreeView", so each
            // call replaces the entry that only this session reads from that key.
            tree.rootnode = useRootnode;

            // ビューの状態をリストアする時は"ResourceView_TreeView"というキーでtree情報を探す。
            HttpContext.Current.Session["ResourceView_TreeView"] = tree;
            return tree;
        }
    }
}
