/*
 * Builds the management tree. It creates a root node, then user and license nodes for system
 * administrators, and a manager-server node depending on the trial period. Each node is created
 * through NodeMaker for ManagementView, given a fixed id and a localized name, and added under the
 * root.
 */
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// 管理ツリー作成クラス
    /// </summary>
    public class ManagementTreeNodeProvider : DPMTreeNodeProvider
    {
        /// <summary>
        /// ツリー作成のメソッン
        /// </summary>
        /// <returns>ツリーの全体情報</returns>
        public override SSCTree CreateTree()
        {
            // 管理木のルートノードを作る
            SSCTreeNode root = this.NodeMaker.CreateTreeNode(ViewType.ManagementView, TreeNodeName.Management_Root);
            root.id = TreeID.Management_ManagementRootID;
            root.nameText = Resources.Messages.Menu_Management;

            // AccountType = Administrator の場合のみ
            if (LogOnManager.AccountType == Caltetix.Dpm.Model.Authoritykind.SystemAdmin)
            {
                // Both the user and license nodes sit inside this check, so other account types
                // get neither node.
                SSCTreeNode child1 = this.NodeMaker.CreateTreeNode(ViewType.ManagementView, TreeNodeName.Management_User);
                child1.id = TreeID.Management_UserID;
                child1.nameText = Resources.Messages.Text_User;
                child1.delayStatus = TreeNodeDelayStatus.NotDelay;
                root.Add(child1);

                // ライセンス管理はエンプラ版のみ
                if (Caltetix.Dpm.ProductManager.Instance.ManifestInfo.IsEnterpriseEdtion() && !Caltetix.Dpm.ProductManager.Instance.ManifestInfo.IsTrialEdtion())
                {
                    SSCTreeNode child2 = this.NodeMaker.CreateTreeNode(ViewType.ManagementView, TreeNodeName.Management_License);
                    child2.id = "50000002";
                    child2.nameText = Resources.Messages.Text_License;
                    child2.delayStatus = TreeNodeDelayStatus.NotDelay;
                    root.Add(child2);
                }
            }

            // トライアル以外の場合は、サーバ情報管理タブを表示しない。
            if (DPMUtility.GetTrialPeriod() != -2)
            {
                // Added whenever GetTrialPeriod returns anything other than -2, whatever the
                // account type.
                SSCTreeNode child3 = this.NodeMaker.CreateTreeNode(ViewType.ManagementView, TreeNodeName.Management_ManagerServer);
                child3.id = TreeID.Management_ManagerServerID;
                child3.nameText = Resources.Messages.Text_MgrServer;
                child3.delayStatus = TreeNodeDelayStatus.NotDelay;
                root.Add(child3);
            }

            // The inherited NodeFilter runs on the finished root before it is wrapped in the
            // returned SSCTree.
            this.NodeFilter(root);
            SSCTree tree = new SSCTree();
            tree.rootnode = root;
            return tree;
        }
    }
}
