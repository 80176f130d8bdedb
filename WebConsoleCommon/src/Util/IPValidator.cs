/*
 * Emits the JavaScript that builds a browser-side IPValidator, whose only argument is the base
 * class's GetMessage result; it has no settings.
 */
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// IP验证器
    /// </summary>
    public class IPValidator : Validator
    {
        /// <summary>
        ///  重写MakeToJavaScript方法，并添加属性转化代码
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format("new Validators.IPValidator({0})", base.GetMessage());
        }
    }
}
