/*
 * Emits a JavaScript class under Validators, named by the first format argument, that extends
 * PowerOnShutdownValidator. When DelayMinute is set, initialize assigns it to this.delayMinute.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// PowerOnShutdownValidator
    /// </summary>
    public class PowerOnShutdownValidator : ComplexValidator
    {
        /// <summary>
        /// int.MinValue means DelayMinute is unset and no assignment is generated. Assigning
        /// int.MinValue explicitly behaves exactly like never setting it.
        /// </summary>
        private int delayMinute = int.MinValue;

        /// <summary>
        /// 验证起始时间之差必须小于延后时间
        /// </summary>
        public int DelayMinute
        {
            get
            {
                return this.delayMinute;
            }

            set
            {
                this.delayMinute = value;
            }
        }

        //{0}是类名
        [XmlIgnore()]
        public string MultiControlValidatorString
        {
            get
            {
                // Example: DelayMinute 10 with args p1 gives
                // Validators.p1=Class.create();Validators.p1.prototype=Object.extend(new
                // Validators.PowerOnShutdownValidator(),{initialize:function(){this.delayMinute=10;}});
                return "Validators.{0}=Class.create();Validators.{0}.prototype=Object.extend(new Validators.PowerOnShutdownValidator(),{{initialize:function(){{" +
                                                    (int.MinValue.Equals(this.DelayMinute)
                                                    ? string.Empty
                                                    : string.Format("this.delayMinute={0};", this.DelayMinute.ToString())) +
                                                    "}}}});";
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
