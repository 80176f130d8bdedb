using WebConsole.Common.Serialize;

namespace WebConsole.Common.Plugins
{
    /// <summary>
    /// 树节点的信息提供接口，给调用者提供创建树相关信息的函数
    /// </summary>
    public interface ITreeNodeProvider
    {
        ///<summary>
        /// 创建一个树对象
        ///</summary>
        SSCTree CreateTree();

        #region 成员

        /// <summary>
        /// 判断一个树节点是否应该生成, 如果该属性为空则返回false
        /// </summary>
        ITreeNodeFilter Filter{ get; set;}

        /// <summary>
        /// 获取该树节点的孩子结点， 如果该属性为空则获取不到任何相关的孩子结点
        /// </summary>
        ITreeNodeDirector Director{ get; set;}

        /// <summary>
        /// 生成树节点中的单个详细信息， 如果该属性为空则默认填充基本事物别名
        /// </summary>
        ITreeNodeMaker NodeMaker { get;set;}

        #endregion
    }
}
