namespace WebConsole.Common.Plugins
{
    ///<summary>
    /// 过滤树结点的行为，在具体类中实现它
    ///</summary>
    public interface ITreeNodeFilter
    {
        ///<summary>
        /// 设置树结点为屏蔽，但是在树节点生成的时候会添加相关树节点属性
        ///</summary>
        /// <param name="obj">表示一个树结点的对象</param>
        void SetTreeNodeInvisable(object obj);

        ///<summary>
        /// 对象是否被过滤
        ///</summary>
        /// <param name="obj">表示一个树结点的对象</param>
        bool IsFiltered(object obj);
    }
}
