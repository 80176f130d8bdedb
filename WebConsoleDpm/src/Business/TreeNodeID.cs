/*
 * Packs a tree node's manager id, resource id and node type into one encoded string and unpacks
 * such strings back. The plain form is Manager_Resource_Sign, where the sign is a short code that
 * the NodeType property maps to and from a TreeNodeType. ToString builds that form and encodes it
 * with DPMUtility.ConvertToBase64String, while the string constructor passes its input through
 * DPMUtility.GetStringByBase64Code before parsing it. Because parsing splits on the first and the
 * last separator, underscores are kept inside the resource id but not inside the manager id.
 */
using System.Text;
using Caltetix.Dpm;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Business
{
    public class TreeNodeID
    {
        #region privateメンバ

        //ツリーノードのパスを区切るキーワードです。
        private const string TreeIdSeparator = "_";
        #endregion

        #region publicプロパティ

        /// <summary>
        /// 資源管理対象IDプロパティです。
        /// </summary>
        public string ManagerID { get; set; }

        /// <summary>
        /// 資源IDプロパティです。
        /// </summary>
        public string ResourceID { get; set; }

        /// <summary>
        /// 資源のツリーノードの表記タイププロパティです。
        /// </summary>
        private string TreeNodeSign { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ（ツリーノードのIDから、資源管理対象、資源、および資源の表記タイプ）
        /// </summary>
        /// <param name="treeNode">ツリーノードのID</param>
        public TreeNodeID(string treeNode)
        {
            // Null or empty input only logs a warning and leaves all three values null, so
            // NodeType then reads as Manager.
            if (!string.IsNullOrEmpty(treeNode))
            {
                string decodeTreeNode = DPMUtility.GetStringByBase64Code(treeNode);
                // The manager part ends at the first separator; with no separator the whole string
                // is the manager id and the resource and sign stay null.
                int index = decodeTreeNode.IndexOf(TreeIdSeparator);
                if (index >= 0)
                {
                    this.ManagerID = decodeTreeNode.Substring(0, index);
                }
                else
                {
                    this.ManagerID = decodeTreeNode;
                }
                // True only when a separator was found, because the text before it is shorter than
                // the whole string.
                if (this.ManagerID != decodeTreeNode)
                {
                    string resourceTreeNode = decodeTreeNode.Substring(index + 1);
                    // The last separator splits resource from sign so underscores inside the
                    // resource survive; for example "M1_group_a_CG" gives ManagerID "M1",
                    // ResourceID "group_a" and sign "CG".
                    index = resourceTreeNode.LastIndexOf(TreeIdSeparator);

                    if (index >= 0)
                    {
                        this.ResourceID = resourceTreeNode.Substring(0, index);
                        // A trailing separator, as in "M1_grp_", leaves an empty sign, which
                        // NodeType reads as Manager.
                        this.TreeNodeSign = (index >= resourceTreeNode.Length - 1)
                                                ? string.Empty
                                                : resourceTreeNode.Substring(index + 1);
                    }
                    else
                    {
                        // With no second separator, e.g. "M1_grp", the sign stays null and
                        // NodeType falls to its default, Manager.
                        this.ResourceID = resourceTreeNode;
                    }
                }
            }
            else
            {
                DpmLog.WebConsole.WarnFormat("{0} :: TreeNodeID(string), parameter treeNodeId is null.", GetType());
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TreeNodeID(string managerId, string resourceId, TreeNodeType treeNodeType)
        {
            // A null or empty manager id is stored as an empty string.
            if (string.IsNullOrEmpty(managerId))
            {
                this.ManagerID = string.Empty;
            }
            else
            {
                this.ManagerID = managerId;
            }

            // A Manager node carries no resource, so any resourceId given with that type is
            // dropped and ToString writes only the manager id.
            if (string.IsNullOrEmpty(resourceId) || (treeNodeType == TreeNodeType.Manager))
            {
                this.ResourceID = string.Empty;
            }
            else
            {
                this.ResourceID = resourceId;
            }

            // Setting NodeType stores the matching sign code, which is what ToString writes after
            // the resource id.
            this.NodeType = treeNodeType;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// ツリーエレメントの表示文字列
        /// </summary>
        public override string ToString()
        {
            // Example: ("M1", "grp", ComputerGroup) gives "M1_grp_CG" before encoding, while
            // ("M1", "x", Manager) gives just "M1".
            StringBuilder node = new StringBuilder();
            // The resource part is appended when a resource ID or a sign exists, so a sign without a
            // resource is kept (as Manager__Sign) when the ID is encoded.
            node.Append(this.ManagerID);
            if (!string.IsNullOrEmpty(this.ResourceID) || !string.IsNullOrEmpty(this.TreeNodeSign))
            {
                node.Append(TreeIdSeparator);
                node.Append(this.ResourceID);
                if (!string.IsNullOrEmpty(this.TreeNodeSign))
                {
                    node.Append(TreeIdSeparator);
                    node.Append(this.TreeNodeSign);
                }
            }
            return DPMUtility.ConvertToBase64String(node.ToString());

        }
        /// <summary>
        ///  資源のNodeのタイプがプロパティで取得可能
        /// </summary>
        public TreeNodeType NodeType
        {
            get
            {
                // Empty, null and unknown signs all read as Manager, so an id parsed without a
                // sign is treated as the manager node.
                switch (this.TreeNodeSign)
                {
                    case "":
                        return TreeNodeType.Manager;
                    case "CGS":
                        return TreeNodeType.ComputerGroupList;
                    case "CG":
                        return TreeNodeType.ComputerGroup;
                    case "C":
                        return TreeNodeType.Computer;
                    case "SGS":
                        return TreeNodeType.ScenarioGroupList;
                    case "SG":
                        return TreeNodeType.ScenarioGroup;
                    case "S":
                        return TreeNodeType.Scenario;
                    case "NC":
                        return TreeNodeType.NewComputer;
                    case "NG":
                        return TreeNodeType.NewComputerGroup;
                    case "I":
                        return TreeNodeType.Image;
                    default:
                        return TreeNodeType.Manager;
                }
            }
            set
            {
                // Mirror of the getter's table; a new node type needs an entry in both so that ids
                // round-trip, and any value without a code stores the empty sign and reads back as
                // Manager.
                switch (value)
                {
                    case TreeNodeType.Manager:
                        this.TreeNodeSign = "";
                        break;
                    case TreeNodeType.ComputerGroupList:
                        this.TreeNodeSign = "CGS";
                        break;
                    case TreeNodeType.ComputerGroup:
                        this.TreeNodeSign = "CG";
                        break;
                    case TreeNodeType.Computer:
                        this.TreeNodeSign = "C";
                        break;
                    case TreeNodeType.ScenarioGroupList:
                        this.TreeNodeSign = "SGS";
                        break;
                    case TreeNodeType.ScenarioGroup:
                        this.TreeNodeSign = "SG";
                        break;
                    case TreeNodeType.Scenario:
                        this.TreeNodeSign = "S";
                        break;
                    case TreeNodeType.NewComputer:
                        this.TreeNodeSign = "NC";
                        break;
                    case TreeNodeType.NewComputerGroup:
                        this.TreeNodeSign = "NG";
                        break;
                    case TreeNodeType.Image:
                        this.TreeNodeSign = "I";
                        break;
                    default:
                        this.TreeNodeSign = "";
                        break;
                }
            }
        }

        #endregion

    }
}
