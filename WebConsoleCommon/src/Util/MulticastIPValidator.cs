/*
 * Produces the browser-side MulticastIPValidator constructor call, whose single argument is the
 * base class's GetMessage result; it holds no settings of its own.
 */
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 多播IP验证器
    /// </summary>
    public class MulticastIPValidator : Validator
    {
        /// <summary>
        ///  重写MakeToJavaScript方法，并添加属性转化代码
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format("new Validators.MulticastIPValidator({0})", base.GetMessage());
        }
    }
}
