/*
 * Contract for deciding whether a given object is filtered out.
 */
namespace WebConsole.Common.Plugins
{
    public interface IObjectFilter
    {
        ///<summary>
        /// 对象是否被约束条件过滤,约束条件可以通过实现了IObjectFilter类的属性设置到具体类中
        ///</summary>
        bool IsFiltered(object obj);
    }
}
