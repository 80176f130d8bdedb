/*
 * Emits new Validators.ConfirmPasswordValidator(...) for the browser, passing only the base
 * class's GetMessage result; the class has no configurable properties at all.
 */
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 确认密码验证器
    /// </summary>
    public class ConfirmPasswordValidator : Validator
    {
        /// <summary>
        /// 创建关联的JS验证器
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format("new Validators.ConfirmPasswordValidator({0})",base.GetMessage());
        }
    }
}
