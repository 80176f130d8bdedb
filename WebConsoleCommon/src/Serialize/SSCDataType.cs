/*
 * Gives the common base class of the serialisable data objects, which is the type
 * SSCDataTypeConverter is registered for. It also lists the fixed type names used for folder tree
 * entries.
 */
namespace WebConsole.Common.Serialize
{
    /*
     * 如何使用SSCDataType？
     * 
     * SSCDataType是所有SSC数据类型的基类，要把一个类成为可以序列化
     * 的类，需要继承SSCDataType。除此之外，需要在要序列化的属性上使用
     * SerializeAttribute进行修饰。
     * 
     * 为了方便使用，某些数据类型已经派生于SSCDataType类，可以直接使用
     * SSCMenu, SSCMenuItem, SSCTableCell, SSCTree, SSCTreeNode
     * 
     */
    /// <summary>
    /// 所有数据类型的基类
    /// </summary>
    public class SSCDataType
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SSCDataType()
        {
        }
    }

    /// <summary>
    /// Holds only constants; deriving from SSCDataType adds nothing to them.
    /// </summary>
    public class FolderTreeNodeType : SSCDataType
    {
        public const string Drive = "Drive";
        public const string NetworkDrive = "NetworkDrive";
        public const string Folder = "Folder";
        public const string FolderUE = "FolderUE";
        public const string File = "File";
    }
}
