/*
 * Emits a JavaScript class under Validators, named by the first format argument, that extends
 * MultiUUIDValidator with an empty initialize.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 多UUID验证器，注：后台对此不做任何处理
    /// </summary>
    public class MultiUUIDValidator : ComplexValidator
    {
        //{0}是类名
        private string multiUUIDValidatorString = "Validators.{0}=Class.create();Validators.{0}.prototype=Object.extend(new Validators.MultiUUIDValidator(),{{initialize:function(){{}}}});";

        /// <summary>
        /// 转换成javaScript代码
        /// </summary>
        /// <param name="args">可变参数，第一个参数为this.Id</param>
        /// <returns>javaScript代码</returns>
        public override string MakeToJavaScript(params object[] args)
        {
            // args[0] must be present, or string.Format throws FormatException; doubled braces
            // render as single ones.
            return string.Format(this.multiUUIDValidatorString, args);
        }
    }
}
