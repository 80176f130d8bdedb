/*
 * Provides the display text for four fixed nodes of the resource tree: the computer group root,
 * the scenario group root, the image node and the new computer group node. Each class implements
 * ISetSSCTreeNodeNameText with a SetNameText that takes no input and keeps no state. It returns a
 * string from the generated Resources.Messages class, so the text follows the current UI culture
 * of the request.
 */
namespace WebConsole.Dpm.Business
{
    /// <summary>
    /// SetSSCTreeNodeNameText 实现，DPM管理下资源目录的根下属的目录节点文本获取
    /// </summary>
    public class SetResourceComputerGroupRootNodeNameText : WebConsole.Common.Serialize.ISetSSCTreeNodeNameText
    {
        /// <summary>
        /// 根据画面语言,返回树节点文本
        /// </summary>
        /// <returns>树节点文本</returns>
        public string SetNameText()
        {
            // The text is read from the resources on every call, so a culture change between
            // requests shows up without any reset.
            return Resources.Messages.TreeNode_Resource_ComputerGroupRoot;
        }
    }

    /// <summary>
    /// SetSSCTreeNodeNameText 实现，DPM管理下资源目录的根下属的目录节点文本获取
    /// </summary>
    public class SetResourceScenarioGroupRootNodeNameText : WebConsole.Common.Serialize.ISetSSCTreeNodeNameText
    {
        /// <summary>
        /// 根据画面语言,返回树节点文本
        /// </summary>
        /// <returns>树节点文本</returns>
        public string SetNameText()
        {
            // Same pattern as above, resolved per call for the scenario group root.
            return Resources.Messages.TreeNode_Resource_ScenarioGroupRoot;
        }
    }

    /// <summary>
    /// SetSSCTreeNodeNameText 实现，DPM管理下资源目录的根下属的目录节点文本获取
    /// </summary>
    public class SetResourceImageNodeNameText : WebConsole.Common.Serialize.ISetSSCTreeNodeNameText
    {
        /// <summary>
        /// 根据画面语言,返回树节点文本
        /// </summary>
        /// <returns>树节点文本</returns>
        public string SetNameText()
        {
            return Resources.Messages.TreeNode_Resource_Image;
        }
    }

    /// <summary>
    /// SetSSCTreeNodeNameText 实现，DPM管理下资源目录的根下属的目录节点文本获取
    /// </summary>
    public class SetResourceNewComputerGroupNodeNameText : WebConsole.Common.Serialize.ISetSSCTreeNodeNameText
    {
        /// <summary>
        /// 根据画面语言,返回树节点文本
        /// </summary>
        /// <returns>树节点文本</returns>
        public string SetNameText()
        {
            return Resources.Messages.TreeNode_Resource_NewComputerGroup;
        }
    }
}
