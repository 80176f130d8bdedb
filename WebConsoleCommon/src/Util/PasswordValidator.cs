/*
 * Emits new Validators.PasswordValidator(...) for the browser, passing only the base class's
 * GetMessage result; the class has no configurable properties.
 */
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 密码验证器
    /// </summary>
    public class PasswordValidator : Validator
    {
        /// <summary>
        /// 创建关联的JS验证器
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format("new Validators.PasswordValidator({0})",base.GetMessage());
        }
    }
}
