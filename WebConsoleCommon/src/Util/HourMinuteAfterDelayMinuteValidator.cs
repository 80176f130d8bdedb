/*
 * Emits a JavaScript class under Validators, named by the first format argument, that extends
 * HourMinuteAfterDelayMinuteValidator.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 比较两个hh:mm类型的数据, 后验证的数据必须比先验证的数据的时间大
    /// </summary>
    public class HourMinuteAfterDelayMinuteValidator : ComplexValidator
    {
        //{0}是类名
        [XmlIgnore()]
        public string MultiControlValidatorString
        {
            get
            {
                // The template takes no options, so initialize is always empty and args[0] alone
                // decides the class name; args h2 defines Validators.h2.
                return "Validators.{0}=Class.create();Validators.{0}.prototype=Object.extend(new Validators.HourMinuteAfterDelayMinuteValidator(),{{initialize:function(){{}}}});";
            }
        }


        /// <summary>
        /// 转换成javaScript代码
        /// </summary>
        /// <param name="args">可变参数，第一个参数为this.Id</param>
        /// <returns>javaScript代码</returns>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format(this.MultiControlValidatorString, args);
        }
    }
}
