/*
 * Supplies display names for the fixed nodes of the resource tree: the resource root, the computer
 * group root, the scenario group root, the image node and the new computer group. Each class
 * implements ISetSSCTreeNodeNameText with a SetNameText that only returns one localized string
 * from Resources.Messages, so the text comes from the resource files rather than from tree data.
 */
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.Business
{
    /// <summary>
    /// 個別設定対象
    /// </summary>
    public class SetResourceManagerNodeNameText : ISetSSCTreeNodeNameText
    {
        /// <summary>
        ///名前を表示する文字列を設定
        /// </summary>
        public string SetNameText()
        {
            return Resources.Messages.Text_Resource;
        }
    }
    /// <summary>
    /// 個別設定対象
    /// </summary>
    public class SetResourceComputerGroupRootNodeNameText : ISetSSCTreeNodeNameText
    {
        /// <summary>
        ///名前を表示する文字列を設定
        /// </summary>
        public string SetNameText()
        {
            return Resources.Messages.TreeNode_Resource_ComputerGroupRoot;
        }
    }
    /// <summary>
    /// 個別設定対象
    /// </summary>
    public class SetResourceScenarioGroupRootNodeNameText : ISetSSCTreeNodeNameText
    {
        /// <summary>
        ///名前を表示する文字列を設定
        /// </summary>
        public string SetNameText()
        {
            return Resources.Messages.TreeNode_Resource_ScenarioGroupRoot;
        }
    }
    /// <summary>
    /// 個別設定対象
    /// </summary>
    public class SetResourceImageNodeNameText : ISetSSCTreeNodeNameText
    {
        /// <summary>
        ///名前を表示する文字列を設定
        /// </summary>
        public string SetNameText()
        {
            return Resources.Messages.TreeNode_Resource_Image;
        }
    }
    /// <summary>
    /// 個別設定対象
    /// </summary>
    public class SetResourceNewComputerGroupNodeNameText : ISetSSCTreeNodeNameText
    {
        /// <summary>
        ///名前を表示する文字列を設定
        /// </summary>
        public string SetNameText()
        {
            // This is the same message TreeManager uses as the name of the new computer group node
            // it builds, so both show the same text.
            return Resources.Messages.TreeNode_Resource_NewComputerGroup;
        }
    }
}
