using System.Collections;

namespace WebConsole.Common.Plugins
{
    ///<summary>
    /// 获得树上每个对象的孩子对象，是一个抽象的方法包， 在具体的类中实现它是共同可以做
    /// 的事情
    ///</summary>
    public interface ITreeNodeDirector
    {
        //约束条件
        IObjectFilter ObjectFilter { get; set; }

        ///<summary>
        /// 获得父对象（整棵树的最上层对象<code>GetChilidren(null)</code>）对应的孩子
        /// 对象集合
        ///</summary>
        /// <returns>一个包含parent下孩子对象的集合</returns>
        IList GetChidren(object parent);

        ///<summary>
        /// 获得父对象（整棵树的最上层对象<code>GetChilidren(treeIdentifier, null)</code>
        ///）对应的孩子对象集合
        ///</summary>
        ///<param name="treeIdentifier">树对象，包含树的一些信息，如：是否是多选的树</param>
        ///<returns>一个包含parent下孩子对象的集合</returns>
        IList GetChidren(object treeIdentifier, object parent);
    }
}
