/*
 * Builds the script call that opens a setting view. A page URL, an action page URL and two
 * parameter dictionaries are set through the constructor or properties. ToString renders them as
 * an argument list, and ToJavaScript places that list into the JS_Utility_OpenSettingView format,
 * a javascript: link by default. SettingViewFunctionParameter changes only that format, producing
 * an anonymous function instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// setting view parameter
    /// </summary>
    public class SettingViewParameter : JSCreator
    {
        // parameter key named 
        public const string Param_Action = "action";
        public const string Param_Id = "id";
        public const string Param_ParentId = "parentID";
        public const string Param_ExtensionData = "extensionData";

        private string _url;
        private string _actionUrl;
        /// <summary>
        /// Created at construction and returned by reference, so callers add entries through
        /// Parameters and ActionParameters.
        /// </summary>
        private IDictionary<string, object> _parameters = new Dictionary<string, object>();
        private IDictionary<string, object> _actionParameters = new Dictionary<string, object>();

        /// <summary>
        /// A public field, not a constant, so a subclass can replace it; {0} receives ToString's
        /// output.
        /// </summary>
        public string JS_Utility_OpenSettingView = "javascript:Utility.openSettingView({0});";

        /// <summary>
        /// Leaves both URLs null, so ToString and ToJavaScript return empty until both are set.
        /// </summary>
        public SettingViewParameter()
        {

        }

        public SettingViewParameter(string pageUrl, string actionPageUrl, KeyValuePair<string, object>[] paramters, KeyValuePair<string, object>[] actionParamters)
        {
            PageUrl = pageUrl;
            ActionPageUrl = actionPageUrl;

            // Null arrays add nothing; AddKeyValePair drops empty keys and throws on duplicates.
            AddKeyValePair(Parameters, paramters);
            AddKeyValePair(ActionParameters, actionParamters);
        }

        public string PageUrl
        {
            get { return _url; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    _url = string.Empty;
                    return;
                }
                _url = value;
            }
        }

        public string ActionPageUrl
        {
            get { return _actionUrl; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    _actionUrl = string.Empty;
                    return;
                }
                _actionUrl = value;
            }
        }

        public IDictionary<string, object> Parameters
        {
            get { return _parameters; }
        }

        public IDictionary<string, object> ActionParameters
        {
            get { return _actionParameters; }
        }

        public override string ToJavaScript()
        {
            // Without both URLs, no script is produced at all.
            if (string.IsNullOrEmpty(PageUrl) ||
                string.IsNullOrEmpty(ActionPageUrl))
            {
                return string.Empty;
            }
            return string.Format(JS_Utility_OpenSettingView, ToString());
        }
        
        public override string ToString()
        {
            if (string.IsNullOrEmpty(PageUrl) ||
                string.IsNullOrEmpty(ActionPageUrl))
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("'{0}','{1}'", PageUrl, ActionPageUrl);

            string paramStr = ConvertDictionaryToJsHash(Parameters);
            string actParamStr = ConvertDictionaryToJsHash(ActionParameters);

            // Example: PageUrl "a.aspx", ActionPageUrl "b.aspx", Parameters {id: 5} and no action
            // parameters give 'a.aspx','b.aspx',{parameters:{id:'5'}}, and ToJavaScript gives
            // javascript:Utility.openSettingView('a.aspx','b.aspx',{parameters:{id:'5'}});.
            if (!string.IsNullOrEmpty(paramStr) &&
                !string.IsNullOrEmpty(actParamStr))
            {
                // Doubled braces are literal braces in the format string; when both dictionaries
                // are filled, they share one object.
                sb.AppendFormat(",{{parameters:{0},actionParameters:{1}}}", paramStr, actParamStr);
            }
            else
            {
                if (!string.IsNullOrEmpty(paramStr))
                {
                    sb.AppendFormat(",{{parameters:{0}}}", paramStr);
                }
                if (!string.IsNullOrEmpty(actParamStr))
                {
                    sb.AppendFormat(",{{actionParameters:{0}}}", actParamStr);
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// creat a open setting view function.
    /// must call function.
    /// </summary>
    public class SettingViewFunctionParameter : SettingViewParameter
    {
        public SettingViewFunctionParameter(string pageUrl, string actionPageUrl, KeyValuePair<string, object>[] paramters, KeyValuePair<string, object>[] actionParamters):base(pageUrl, actionPageUrl, paramters, actionParamters)
        {
            // The string.Format call in ToJavaScript turns the doubled braces into single ones,
            // giving function(){Utility.openSettingView(...);}.
            JS_Utility_OpenSettingView = "function(){{Utility.openSettingView({0});}}";
        }
    }
}
