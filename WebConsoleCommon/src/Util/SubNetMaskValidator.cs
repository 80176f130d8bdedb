/*
 * Produces the constructor call for the browser-side SubNetMaskValidator; it has no properties,
 * only the base class's GetMessage result as argument.
 */
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// SubNetMask验证器
    /// </summary>
    public class SubNetMaskValidator : Validator
    {
        /// <summary>
        ///  重写MakeToJavaScript方法，并添加属性转化代码
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format("new Validators.SubNetMaskValidator({0})", base.GetMessage());
        }
    }
}
