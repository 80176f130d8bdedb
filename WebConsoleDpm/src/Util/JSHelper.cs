/*
 * Builds JavaScript text from .NET values. JSCreator is the base for classes that render
 * themselves as script through ToJavaScript: subclasses fill string-keyed dictionaries with
 * AddKeyValePair and turn them into object literals with ConvertDictionaryToJsHash, escaping plain
 * values and writing JSObject values as raw script.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// Helper Class of java scriptor
    /// </summary>
    public class JSHelper
    {
        public const string JS_Void = "javascript:return void(0);";
    }

    /// <summary>
    /// javascript base creater
    /// </summary>
    public abstract class JSCreator
    {
        /// <summary>
        /// parameter covert to javascript
        /// </summary>
        /// <returns></returns>
        public abstract string ToJavaScript();
        /// <summary>
        /// A null array is ignored and pairs with null or empty keys are dropped; for Dictionary
        /// targets, Add throws ArgumentException on a key already present, including duplicates
        /// within the array.
        /// </summary>
        protected void AddKeyValePair(IDictionary<string, object> dict, KeyValuePair<string, object>[] param)
        {
            if (param == null)
            {
               return;
            }

            foreach (KeyValuePair<string, object> kp in param)
            {
                if (!String.IsNullOrEmpty(kp.Key))
                {
                    dict.Add(kp.Key, kp.Value);
                }
            }
        }

        /// <summary>
        /// convert dictionary object to json's hash data.
        /// 
        /// ex.
        /// dict = {key1 : value1, key2 : [object], key3 : value3}
        /// return "{key1 : 'value1', key2 : value2, key3 : 'value3'}"
        /// 
        /// </summary>
        /// <param name="dict"></param>
        /// <returns>javascript string</returns>
        protected string ConvertDictionaryToJsHash(IDictionary<string, object> dict)
        {
            // Null or empty gives an empty string, not "{}", so callers can test the result to
            // omit the member.
            if (dict == null ||
                dict.Keys.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("{");

            int index = 0;
            foreach (string key in dict.Keys)
            {
                // index counts entries written so far, so a comma follows every entry except the
                // last.
                index++;
                object value = dict[key];
                // Example: {a: "it's", b: new JSObject("f")} renders as {a:'it\'s',b:f}; keys are
                // written unquoted and unescaped.
                if (value is JSObject)
                {
                    sb.AppendFormat("{0}:{1}", key, value);
                }
                else if (value is IDictionary<string, object>)
                {
                    sb.AppendFormat("{0}:{1}", key, ConvertDictionaryToJsHash(value as IDictionary<string, object>));
                }
                else
                {
                    sb.AppendFormat("{0}:'{1}'", key, EscapeJsString(value));
                }

                if (index < dict.Keys.Count)
                {
                    sb.Append(",");
                }
            }
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string. Backslashes are doubled first so the
        /// escapes added afterwards are not doubled again; "&lt;/" becomes "&lt;\/" so a value
        /// containing a closing script tag cannot end an enclosing script block.
        /// </summary>
        private static string EscapeJsString(object value)
        {
            string s = Convert.ToString(value);
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                .Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/");
        }


        /// <summary>
        /// JavaScript objects.
        /// JS_Object("abc")
        /// </summary>
        public class JSObject
        {
            /// <summary>
            /// A null or empty name leaves the text empty.
            /// </summary>
            private string _name = string.Empty;

            public JSObject(string name)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    _name = name;
                }
            }

            public override string ToString()
            {
                return _name;
            }
        } 
    }
}
