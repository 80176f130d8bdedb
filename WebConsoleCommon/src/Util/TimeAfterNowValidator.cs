/*
 * Emits a JavaScript class under Validators, named by the first format argument, that extends
 * TimeAfterNowValidator. When DelayMinute is set, initialize assigns it to this.delayMinute.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// TimeAfterNowValidator
    /// </summary>
    public class TimeAfterNowValidator : ComplexValidator
    {
        /// <summary>
        /// int.MinValue marks DelayMinute as unset, so no delayMinute assignment is emitted. An
        /// explicit int.MinValue is treated the same way.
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
                // Example: DelayMinute 30 with args t1 gives
                // Validators.t1=Class.create();Validators.t1.prototype=Object.extend(new
                // Validators.TimeAfterNowValidator(),{initialize:function(){this.delayMinute=30;}});
                return "Validators.{0}=Class.create();Validators.{0}.prototype=Object.extend(new Validators.TimeAfterNowValidator(),{{initialize:function(){{" +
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
