/*
 * Emits a JavaScript class under Validators, named by the first format argument, that extends
 * SearchDateCompareValidator. Its initialize sets this.minDate and this.maxDate from MinDate and
 * MaxDate, each only when non-empty. The date text is copied in as configured, inside single
 * quotes, and is not parsed here.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 比较两个Date类型的数据, 后验证的数据必须比先验证的数据的时间大
    /// </summary>
    public class SearchDateCompareValidator : ComplexValidator
    {
        private string minDate;
        private string maxDate;

        /// <summary>
        /// 指定字段的值必须大于指定的最小时间
        /// </summary>
        public string MinDate
        {
            get
            {
                return this.minDate;
            }

            set
            {
                this.minDate = value;
            }
        }

        /// <summary>
        /// 指定字段的值必须小于指定的最大时间
        /// </summary>
        public string MaxDate
        {
            get
            {
                return this.maxDate;
            }

            set
            {
                this.maxDate = value;
            }
        }

        //{0}是类名
        [XmlIgnore()]
        private string MultiControlValidatorString
        {
            get
            {
                // The dates are inserted before the outer string.Format runs. A brace in MinDate
                // or MaxDate would therefore be read as a format item and make MakeToJavaScript
                // throw FormatException.
                return "Validators.{0}=Class.create();Validators.{0}.prototype=Object.extend(new Validators.SearchDateCompareValidator(),{{initialize:function(){{" +
                                                    (string.IsNullOrEmpty(minDate)
                                                    ? string.Empty
                                                    : string.Format("this.minDate='{0}';", minDate)) +
                                                    (string.IsNullOrEmpty(maxDate)
                                                    ? string.Empty
                                                    : string.Format("this.maxDate='{0}';", maxDate)) +
                                                    "}}}});";
            }
        }

        /// <summary>
        /// Example: args s1 with only MaxDate set renders
        /// initialize:function(){this.maxDate='...';} holding MaxDate's text. With neither date
        /// set, initialize is empty.
        /// </summary>
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format(this.MultiControlValidatorString, args);
        }
    }
}
