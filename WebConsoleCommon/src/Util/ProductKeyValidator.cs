/*
 * Emits new Validators.ProductKeyValidator(...) for the browser, passing only the base class's
 * GetMessage result; the class has no configurable properties at all.
 */
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// ProductKey验证器
    /// </summary>
    public class ProductKeyValidator : Validator
    {
        /// <summary>
        ///  重写MakeToJavaScript方法，并添加属性转化代码
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format("new Validators.ProductKeyValidator({0})", base.GetMessage());
        }
    }
}
