/*
 * Renders a pattern-match check whose pattern and case option come from configuration. The pattern
 * is escaped before it is placed in the generated JavaScript call. A null or empty RegexString
 * makes MakeToJavaScript throw instead of rendering.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 正则表达式验证器
    /// </summary>
    public class RegexValidator : Validator
    {
        private string regexString;
        private bool ignoreCase = false;

        /// <summary>
        /// 正则表达式, 如果为空或null则抛出异常
        /// </summary>
        public string RegexString
        {
            get
            {
                return this.regexString;
            }
            set
            {
                this.regexString = value;
            }
        }

        /// <summary>
        /// 是否忽略大小写，默认为False
        /// </summary>
        public bool IgnoreCase
        {
            get
            {
                return this.ignoreCase;
            }
            set
            {
                this.ignoreCase = value;
            }
        }

        /// <summary>
        ///  重写MakeToJavaScript方法，并添加属性转化代码
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            if (string.IsNullOrEmpty(this.RegexString))
            {
                throw new Exception(string.Format("RegexValidator's RegexString can not be null or empty."));
            }

            // Backslashes are doubled before the quotes are escaped. In the other order, the
            // backslashes added in front of quotes would be doubled too, leaving the quotes
            // unescaped. Example: \d+'x becomes \\d+\'x. IgnoreCase renders as the literal true or
            // false.
            return string.Format("new Validators.RegexValidator('{0}',{1},{2})", this.RegexString.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\""), this.ignoreCase.ToString().ToLower(), base.GetMessage());
        }
    }
}
