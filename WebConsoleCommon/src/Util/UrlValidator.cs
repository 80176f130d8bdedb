/*
 * Renders the browser-side UrlValidator constructor call, whose only argument is the base class's
 * GetMessage result; it has no settings of its own.
 */
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// URL验证器
    /// </summary>
    public class UrlValidator:Validator
    {
        /// <summary>
        ///  重写MakeToJavaScript方法，并添加属性转化代码
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format("new Validators.UrlValidator({0})",base.GetMessage());
        }
    }
}
