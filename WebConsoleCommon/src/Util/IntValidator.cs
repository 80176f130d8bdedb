/*
 * Describes an integer range check for a form field and renders it as a JavaScript constructor
 * call for the browser-side Validators library. Min defaults to 0. Max defaults to long.MinValue,
 * which MakeToJavaScript emits as null instead of a number.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 整型验证器
    /// </summary>
    public class IntValidator : Validator
    {
        private long min = 0;
        /// <summary>
        /// long.MinValue is the sentinel for an unset Max, so setting Max to that value explicitly
        /// gives the same output as leaving it unset.
        /// </summary>
        private long max = long.MinValue;

        /// <summary>
        /// 最大数，默认long.MinValue，表示不限制
        /// </summary>
        public long Max
        {
            get
            {
                return this.max;
            }
            set
            {
                this.max = value;
            }
        }

        /// <summary>
        /// 最小数，验证数是否大于此值，默认0
        /// </summary>
        public long Min
        {
            get
            {
                return this.min;
            }
            set
            {
                this.min = value;
            }
        }

        /// <summary>
        ///  重写MakeToJavaScript方法，并添加属性转化代码
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            string max = string.Empty;
            // Example: the default Min 0 with Max unset renders new
            // Validators.IntValidator(0,null,...), with the base class's GetMessage result as the
            // third argument.
            if (long.MinValue.Equals(this.Max))
            {
                max = "null";
            }
            else
            {
                max = this.Max.ToString();
            }

            return string.Format("new Validators.IntValidator({0},{1},{2})", this.Min.ToString(), max, base.GetMessage());
        }
    }
}
