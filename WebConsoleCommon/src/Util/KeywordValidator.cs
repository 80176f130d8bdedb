/*
 * Renders a check that ties a field to a fixed keyword and to another control's ID, with a
 * case-sensitivity flag. The check is emitted as a JavaScript constructor call.
 */
using System;
using System.Xml.Serialization;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 是否相等验证器
    /// </summary>
    public class KeywordValidator : Validator
    {
        private string keyword = string.Empty;
        private string compareId = string.Empty;
        private bool caseSensitive = false;

        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        /// <summary>
        /// 关联的Control
        /// </summary>
        public string CompareId
        {
            get { return compareId; }
            set { compareId = value; }
        }

        /// <summary>
        /// 大小写是否敏感，默认为false,即不区分大小写
        /// </summary>
        public bool CaseSensitive
        {
            get { return caseSensitive; }
            set { caseSensitive = value; }
        }

        /// <summary>
        ///  重写MakeToJavaScript方法，并添加属性转化代码
        /// </summary>
        /// <returns></returns>
        public override string MakeToJavaScript(params object[] args)
        {
            string key = keyword;
            string id = compareId;
            string cs = caseSensitive.ToString().ToLower();

            // Keyword, compareId and the flag are each wrapped in single quotes, so the flag
            // arrives as the string 'true' or 'false'. Only the message argument is unquoted. Both
            // strings default to empty, which renders ''.
            return string.Format("new Validators.KeywordValidator('{0}','{1}','{2}',{3})", key, id, cs, base.GetMessage());
        }
    }
}
