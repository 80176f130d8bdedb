/*
 * Emits one JavaScript statement that defines a new class under Validators, named by the first
 * format argument. Its prototype extends a MultiMACValidator instance with an empty initialize.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 多MAC验证器
    /// </summary>
    public class MultiMACValidator : ComplexValidator
    {
        //{0}是类名
        private string multiMACValidatorString = "Validators.{0}=Class.create();Validators.{0}.prototype=Object.extend(new Validators.MultiMACValidator(),{{initialize:function(){{}}}});";

        
        /// <summary>
        /// 用来设定生成javascripet代码所需要的字符串
        /// </summary>
        [XmlIgnore()]
        public string MultiMACValidatorString
        {
            get
            {
                return this.multiMACValidatorString;
            }
        }            
      
        /// <summary>
        /// 转换成javaScript代码
        /// </summary>
        /// <param name="args">可变参数，第一个参数为this.Id</param>
        /// <returns>javaScript代码</returns>
        public override string MakeToJavaScript(params object[] args)
        {
            // The doubled braces in the template are format escapes that become single braces.
            // Calling with no arguments throws FormatException, because {0} has nothing to fill
            // it. Example: args macs defines Validators.macs.
            return string.Format(this.multiMACValidatorString, args);
        }
    }
}
