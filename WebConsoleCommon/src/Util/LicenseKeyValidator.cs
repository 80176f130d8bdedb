/*
 * Defines, in emitted JavaScript, a class under Validators named by the first format argument. Its
 * prototype is a LicenseKeyValidator instance extended with an empty initialize.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// License Key验证器
    /// </summary>
    public class LicenseKeyValidator : ComplexValidator
    {
        //{0}是类名
        private string licenseKeyValidatorString = "Validators.{0}=Class.create();Validators.{0}.prototype=Object.extend(new Validators.LicenseKeyValidator(),{{initialize:function(){{}}}});";

        
        /// <summary>
        /// 用来设定生成javascripet代码所需要的字符串
        /// </summary>
        [XmlIgnore()]
        public string LicenseKeyValidatorString
        {
            get
            {
                return this.licenseKeyValidatorString;
            }
        }            
      
        /// <summary>
        /// 转换成javaScript代码
        /// </summary>
        /// <param name="args">可变参数，第一个参数为this.Id</param>
        /// <returns>javaScript代码</returns>
        public override string MakeToJavaScript(params object[] args)
        {
            // Example: args lic gives
            // Validators.lic=Class.create();Validators.lic.prototype=Object.extend(new
            // Validators.LicenseKeyValidator(),{initialize:function(){}}); any extra arguments are
            // ignored.
            return string.Format(this.licenseKeyValidatorString, args);
        }
    }
}
