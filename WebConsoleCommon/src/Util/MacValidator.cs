/*
 * Produces the constructor call for the browser-side MacValidator, passing nothing but the base
 * class's GetMessage result; it holds no settings of its own.
 */
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// MAC验证器
    /// </summary>
    public class MacValidator : Validator
    {
        /// <summary>
        ///  重写MakeToJavaScript方法，并添加属性转化代码
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format("new Validators.MacValidator({0})", base.GetMessage());
        }
    }
}
