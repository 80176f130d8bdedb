/*
 * Plain data holder for one tree node: its ID, display name, item count, parent ID, node type and
 * extra data, plus two string arrays for drop targets and drop actions. Each property only reads
 * or writes its backing field, with no checks. itemCount starts as an empty string while every
 * other value starts as null until set.
 */
namespace WebConsole.Dpm.Business
{
    public class TreeNodeItem
    {
        #region private member
        private string idField;
        private string nameField;
        private string itemCountField = string.Empty;
        private string parentIdField;
        private TreeNodeType typeFiled;
        private string extensionDataField;
        private string treeNodeTypeField;
        private string[] dropTargetField;
        private string[] dropTargetActionField;
        #endregion

        #region public property
        public string id
        {
            get { return idField; }
            set { idField = value; }
        }

        public string name
        {
            get { return nameField; }
            set { nameField = value; }
        }

        public string itemCount
        {
            get { return itemCountField; }
            set { itemCountField = value; }
        }

        public string parentId
        {
            get { return parentIdField; }
            set { parentIdField = value; }
        }

        public TreeNodeType type
        {
            get { return typeFiled; }
            set { typeFiled = value; }
        }

        public string extensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        public string treeNodeType
        {
            get { return treeNodeTypeField; }
            set { treeNodeTypeField = value; }
        }

        public string[] dropTarget
        {
            get { return dropTargetField; }
            set { dropTargetField = value; }
        }

        public string[] dropTargetAction
        {
            get { return dropTargetActionField; }
            set { dropTargetActionField = value; }
        }
        #endregion
    }
}
