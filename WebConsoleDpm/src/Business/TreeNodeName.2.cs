/*
 * Holds the fixed node names used to build the resource, management and monitor trees, and the
 * TreeNodeItem record that carries one tree node's data from storage to the tree builders.
 * DPMTreeUtil copies a TreeNodeItem's fields into an SSCTreeNode and joins its type to the view
 * type to find the node's configured resource.
 */
namespace WebConsole.Dpm.Business
{
	/// <summary>
	/// Node names are plain strings passed as the node object when a tree is built. Management_Root
	/// and Monitor_Root share the value "Root", so they resolve to different resources only through
	/// the view type they are paired with.
	/// </summary>
	public class TreeNodeName
	{
        // リソース管理ツリーのルートノード名
        public const string Resource_ComputerGroupRoot = "ComputerGroupRoot";	// コンピュータグループルートノード名前
        public const string Resource_ScenarioGroupRoot = "ScenarioGroupRoot";   // シナリオグループルートノード名前
		public const string Resource_Image = "Image";					// イメージノード名前
		public const string Resource_ComputerGroup = "ComputerGroup";	// コンピュータグループノード名前
        public const string Resource_ScenarioGroup = "ScenarioGroup";   // シナリオグループノード名前
        public const string Resource_NewComputerGroup = "NewComputerGroup";   // コンピュータグループノード名前（新規作成用）

        // 管理ツリーのルートノード名
        public const string Management_Root = "Root";			// ユーザー管理ルートノード
        public const string Management_User = "User";			// ユーザー管理ノード名前
        public const string Management_License = "License";			// ライセンス管理ノード名前
        public const string Management_ManagerServer = "ManagerServer";  // セットアップ情報保持

        // 監視ツリーのルートノード名
        public const string Monitor_Root = "Root";		// イメージ監視ルートノード
        public const string Monitor_ScenarioExecuteList = "ScenarioExecuteList";		// シナリオ実行状態ノード名前
        public const string Monitor_ScenarioExecuteResultList = "ScenarioExecuteResultList";		// シナリオ実行結果ノード名前
        public const string Monitor_AutoUpdateResultList = "AutoUpdateResultList";  // クライアント自動更新実行結果ノード名前

    }

    /// <summary>
    /// Plain data holder; every property reads and writes its backing field with no checks.
    /// </summary>
    public class TreeNodeItem
    {
        private string idField;
        private string nameField;
        /// <summary>
        /// Starts as an empty string rather than null, so a node with no count set copies an empty
        /// count into its tree node.
        /// </summary>
        private string itemCountField = string.Empty;
        private string parentIdField;
        /// <summary>
        /// Its enum text, joined to the view type's text, names the node's resource object in the
        /// Spring context; view text V and type text T give "V_T".
        /// </summary>
        private TreeNodeType typeFiled;
        /// <summary>
        /// Copied to the tree node only when non-empty, with single and double quotes
        /// backslash-escaped.
        /// </summary>
        private string extensionDataField;

        /// <summary>
        /// Copied only when non-empty; otherwise the tree node keeps its own value.
        /// </summary>
        private string treeNodeTypeField;
        /// <summary>
        /// Both arrays are copied only when non-null and non-empty; action names are also escaped,
        /// and their empty entries are dropped.
        /// </summary>
        private string[] dropTargetField;
        private string[] dropTargetActionField;
        /// <summary>
        /// ツリーが表すObject ID
        /// </summary>
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <summary>
        /// ツリーの名称
        /// </summary>
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// 台数
        /// </summary>
        public string itemCount
        {
            get
            {
                return this.itemCountField;
            }
            set
            {
                this.itemCountField = value;
            }
        }

        /// <summary>
        /// 親ノード
        /// </summary>
        public string parentId
        {
            get
            {
                return this.parentIdField;
            }
            set
            {
                this.parentIdField = value;
            }
        }

        public TreeNodeType type
        {
            get
            {
                return typeFiled;
            }
            set
            {
                this.typeFiled = value;
            }
        }
        /// <summary>
        /// ExtensionData
        /// </summary>
        public string extensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        /// <summary>
        /// TreeNodeType
        /// </summary>
        public string treeNodeType
        {
            get
            {
                return this.treeNodeTypeField;
            }
            set
            {
                this.treeNodeTypeField = value;
            }
        }
        /// <summary>
        /// dropTarget
        /// </summary>
        public string[] dropTarget
        {
            get
            {
                return this.dropTargetField;
            }
            set
            {
                this.dropTargetField = value;
            }
        }
        /// <summary>
        /// 自定义控制droppable的函数名称
        /// </summary>
        public string[] dropTargetAction
        {
            get
            {
                return this.dropTargetActionField;
            }
            set
            {
                this.dropTargetActionField = value;
            }
        }
    }
}
