/*
 * Builds the monitor view tree: a root node and, unless the trial period check returns -2, five
 * list nodes for scenario execution, scenario results, auto-update results, file operation results
 * and package results. Every node comes from NodeMaker for the monitor view type, then gets a
 * fixed id and a label from the default message resources. The finished root goes through
 * NodeFilter before being wrapped in the tree that is returned.
 */
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.Perspective
{
    public class MonitorTreeNodeProvider : DPMTreeNodeProvider
    {
        public override SSCTree CreateTree()
        {
            SSCTreeNode rootNode = NodeMaker.CreateTreeNode(ViewType.MonitorView, "Root");
            // Ids are fixed: the root is 40000000 and the children run 40000001 to 40000005 in the
            // order they are added.
            rootNode.id = TreeID.Monitor_MonitorRootID;
            // Labels read Resources.Messages directly, so the edition-specific lookup in
            // DpmValidatorResourceManager does not apply here.
            rootNode.nameText = Resources.Messages.Menu_Monitor;
            // Only a return of exactly -2 leaves the root childless; every other value adds all
            // five nodes.
            if (DPMUtility.GetTrialPeriod() != -2)
            {
                SSCTreeNode scenarioExecuteListNode = NodeMaker.CreateTreeNode(ViewType.MonitorView, "ScenarioExecuteList");
                scenarioExecuteListNode.id = TreeID.Monitor_ScenarioExecuteListID;
                scenarioExecuteListNode.nameText = Resources.Messages.Text_ScenarioExecuteList;
                scenarioExecuteListNode.delayStatus = TreeNodeDelayStatus.TreeNodeDelayStatus_ChildNodeOnly;
                rootNode.Add(scenarioExecuteListNode);

                SSCTreeNode scenarioExecuteResultListNode = NodeMaker.CreateTreeNode(ViewType.MonitorView, "ScenarioExecuteResultList");
                scenarioExecuteResultListNode.id = TreeID.Monitor_ScenarioExecuteResultListID;
                scenarioExecuteResultListNode.nameText = Resources.Messages.Text_ScenarioExecuteResultList;
                scenarioExecuteResultListNode.delayStatus = TreeNodeDelayStatus.TreeNodeDelayStatus_ChildNodeOnly;
                rootNode.Add(scenarioExecuteResultListNode);

                SSCTreeNode autoUpdateResultList = NodeMaker.CreateTreeNode(ViewType.MonitorView, "AutoUpdateResultList");
                autoUpdateResultList.id = TreeID.Monitor_AutoUpdateResultListID;
                autoUpdateResultList.nameText = Resources.Messages.Text_AutoUpdateResultList;
                autoUpdateResultList.delayStatus = TreeNodeDelayStatus.TreeNodeDelayStatus_ChildNodeOnly;
                rootNode.Add(autoUpdateResultList);

                SSCTreeNode fileOperationExecuteResultList = NodeMaker.CreateTreeNode(ViewType.MonitorView, "FileOperationExecuteResultList");
                fileOperationExecuteResultList.id = "40000004";
                fileOperationExecuteResultList.nameText = Resources.Messages.Text_FileExecuteResultList;
                fileOperationExecuteResultList.delayStatus = TreeNodeDelayStatus.TreeNodeDelayStatus_ChildNodeOnly;
                rootNode.Add(fileOperationExecuteResultList);

                SSCTreeNode packageExecuteResultList = NodeMaker.CreateTreeNode(ViewType.MonitorView, "PackageExecuteResultList");
                packageExecuteResultList.id = "40000005";
                packageExecuteResultList.nameText = Resources.Messages.Text_PackageExecuteResultList;
                packageExecuteResultList.delayStatus = TreeNodeDelayStatus.TreeNodeDelayStatus_ChildNodeOnly;
                rootNode.Add(packageExecuteResultList);
            }
            // Filtering runs only after all children are attached, so NodeFilter receives the
            // complete tree.
            NodeFilter(rootNode);
            return new SSCTree() { rootnode = rootNode };
        }        
    }
}
