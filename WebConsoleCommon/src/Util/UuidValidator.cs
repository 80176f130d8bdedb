/*
 * Emits new Validators.UuidValidator(...) for the browser, whose single argument is the base
 * class's GetMessage result; there is nothing else to configure.
 */
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// UUID验证器
    /// </summary>
    public class UuidValidator : Validator
    {
        /// <summary>
        ///  重写MakeToJavaScript方法，并添加属性转化代码
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format("new Validators.UuidValidator({0})", base.GetMessage());
        }

    }
}
