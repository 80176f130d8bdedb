/*
 * Describes a numeric range check with fractional bounds and renders it as a JavaScript
 * constructor call. Min defaults to 0.0. Max defaults to double.NaN, which MakeToJavaScript emits
 * as null instead of a number.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 数字验证器
    /// </summary>
    public class NumValidator : Validator
    {
        private double min = 0.0;
        private double max = double.NaN;

        /// <summary>
        /// 最大数，默认double.NaN，表示不限制
        /// </summary>
        public double Max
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
        public double Min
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
            // Equals is required here because NaN == NaN is false, while double.Equals treats two
            // NaN values as equal. This is how an unset Max is detected and emitted as null.
            if (double.NaN.Equals(this.Max))
            {
                max = "null";
            }
            else
            {
                max = this.Max.ToString(CultureInfo.InvariantCulture);
            }

            return string.Format("new Validators.NumValidator({0},{1},{2})", this.Min.ToString(CultureInfo.InvariantCulture), max, base.GetMessage());
        }
    }
}
