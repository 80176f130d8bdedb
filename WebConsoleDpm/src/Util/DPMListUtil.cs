/*
 * Provides small helpers for building JavaScript text on the server. JSHelper holds a no-op href
 * value. JSCreator is a base for classes that emit script through ToJavaScript; it can fill a
 * dictionary from key/value pairs and render that dictionary as a JavaScript object literal.
 * JSObject wraps raw script so the renderer writes it without quotes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Caltetix.Dpm.Model;
using log4net;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// The JavaScript helper 
    /// </summary>
    public class JSHelper
    {
        public const string JS_Void = "javascript:return void(0);";
    }

    /// <summary>
    /// The JavaScript creator base 
    /// </summary>
    public abstract class JSCreator
    {
        /// <summary>
        /// ToString returns the wrapped text exactly as given. A null or empty name yields an empty
        /// string.
        /// </summary>
        public class JSObject
        {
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

        /// <summary>
        /// Convert to JawvaScript
        /// </summary>
        /// <returns>The JavaScript text.</returns>
        public abstract string ToJavaScript();

        /// <summary>
        /// Pairs with a null or empty key are skipped. For a Dictionary&lt;string, object&gt;, a
        /// key that is already present makes Add throw ArgumentException.
        /// </summary>
        protected void AddKeyValePair(IDictionary<string, object> dict, KeyValuePair<string, object>[] param)
        {
            if (param == null) { return; }
            foreach (KeyValuePair<string, object> info in param)
            {
                if (!string.IsNullOrEmpty(info.Key))
                {                    
                    dict.Add(info.Key, info.Value);
                }
            }
        }

        /// <summary>
        /// Converts the dictionary to js hash.
        /// </summary>
        /// <param name="dict">The dict.</param>
        /// <returns>The JavaScript hash text.</returns>
        protected string ConvertDictionaryToJsHash(IDictionary<string, object> dict)
        {
            // A null or empty dictionary renders as an empty string, not as {}.
            if (dict == null || dict.Keys.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder jsBuilder = new StringBuilder();

            jsBuilder.Append("{");

            int count = 0;
            foreach (string key in dict.Keys)
            {
                count++;
                object value = dict[key];

                // Values render in three ways: a JSObject as raw text, a nested dictionary
                // recursively, and anything else as its ToString in single quotes. Keys are
                // written unquoted. For example, a = JSObject("f") and b = 5 give {a:f,b:'5'}.
                if (value is JSObject)
                {
                    jsBuilder.AppendFormat("{0}:{1}", key, value);
                }
                else if (value is IDictionary<string, object>)
                {
                    jsBuilder.AppendFormat("{0}:{1}", key, ((IDictionary<string, object>)value).Count == 0 ? "{}" : ConvertDictionaryToJsHash(value as IDictionary<string, object>));
                }
                else
                {
                    jsBuilder.AppendFormat("{0}:'{1}'", key, EscapeJsString(value));
                }

                // A comma goes after every entry except the last, tracked by count against the
                // number of keys.
                if (count < dict.Keys.Count)
                {
                    jsBuilder.Append(",");
                }
            }

            jsBuilder.Append("}");
            return jsBuilder.ToString();
        }

        private static string EscapeJsString(object value)
        {
            string text = (value == null ? null : value.ToString()) ?? string.Empty;
            return text.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
        }

    }


}
