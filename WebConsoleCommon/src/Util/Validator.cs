/*
 * Models the single field checks an object validator lists and renders each one as a JavaScript
 * constructor call. The base class turns the Message keys into a localized, quoted array that
 * every check passes as its last argument, and each subclass puts its own settings before it. The
 * XmlInclude list lets the serializer pick a subclass from an element's xsi:type attribute; a type
 * missing from that list cannot be read from the file.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Resources;
using System.Xml;
using System.Xml.Schema;
using System.Text;

namespace WebConsole.Common.Util
{
    [XmlInclude(typeof(LengthValidator))]
    [XmlInclude(typeof(LengthPrefixValidator))]
    [XmlInclude(typeof(IntValidator))]
    [XmlInclude(typeof(NumValidator))]
    [XmlInclude(typeof(IPValidator))]
    [XmlInclude(typeof(LicenseKeyValidator))]
    [XmlInclude(typeof(MultiMACValidator))]
    [XmlInclude(typeof(MultiUUIDValidator))]
    [XmlInclude(typeof(SubNetMaskValidator))]
    [XmlInclude(typeof(MacValidator))]
    [XmlInclude(typeof(PortValidator))]
    [XmlInclude(typeof(UuidValidator))]
    [XmlInclude(typeof(UrlValidator))]
    [XmlInclude(typeof(DateValidator))]
    [XmlInclude(typeof(MonthValidator))]
    [XmlInclude(typeof(ProductKeyValidator))]
    [XmlInclude(typeof(ConfirmPasswordValidator))]
    [XmlInclude(typeof(PasswordValidator))]
    [XmlInclude(typeof(MulticastIPValidator))]
    [XmlInclude(typeof(RegexValidator))]
    [XmlInclude(typeof(SearchDateCompareValidator))]
    [XmlInclude(typeof(MonthCompareValidator))]
    [XmlInclude(typeof(KeywordValidator))]
    [XmlInclude(typeof(NoInputValidator))]
    [XmlInclude(typeof(TimeAfterNowValidator))]
    [XmlInclude(typeof(PowerOnShutdownValidator))]
    [XmlInclude(typeof(HourMinuteValidator))]
    [XmlInclude(typeof(HourMinuteAfterDelayMinuteValidator))]
    [XmlInclude(typeof(DateCompareValidator))]
    public abstract class Validator
    {
        private List<string> messages = new List<string>();

        private IResourceManagerAdapter resourceManager;

        [XmlIgnore]
        public IResourceManagerAdapter ResourceManager
        {
            get { return resourceManager; }
            set { resourceManager = value; }
        }

        /// <summary>
        /// Each Message element holds a resource key, not text; a null assignment is stored as an
        /// empty list.
        /// </summary>
        [XmlElement("Message")]
        public string[] Messages
        {
            get
            {
                if (messages != null)
                {
                    return messages.ToArray();
                }

                return new string[0];
            }
            set
            {
                if (value != null)
                {
                    messages = new List<string>(value);
                }
                else
                {
                    messages = new List<string>();
                }
            }
        }

        /// <summary>
        /// Resolves every key through ResourceManager, which must be set first, as
        /// ObjectValidator.ToString does. An empty key, or a key with no text, gives an empty
        /// string, so positions in the array still line up with the Message elements.
        /// </summary>
        public string GetMessage()
        {
            string messageString = string.Empty;

            if (Messages != null && Messages.Length > 0)
            {
                StringBuilder builder = new StringBuilder();

                int i;
                string message;
                string messageKey;
                for (i = 0; i < Messages.Length; i++)
                {
                    message = string.Empty;
                    messageKey = Messages[i];

                    if (!string.IsNullOrEmpty(messageKey))
                    {
                        message = resourceManager.GetMessage(messageKey);
                    }

                    if (string.IsNullOrEmpty(message))
                    {
                        message = string.Empty;
                    }

                    // Backslashes are doubled before quotes are escaped, so the backslashes added
                    // for quotes are not doubled again; the text It's "ok" becomes 'It\'s \"ok\"'.
                    builder.AppendFormat("'{0}'", message.Replace(@"\", @"\\").Replace(@"'", @"\'").Replace("\"", "\\\""));

                    if (i != Messages.Length - 1)
                    {
                        builder.Append(",");
                    }
                }

                string messageFormat = "[{0}]";
                messageString = string.Format(messageFormat, builder.ToString());
            }

            // With no Message elements the script receives the literal null instead of an empty
            // array; two keys give ['first','second'].
            if (string.IsNullOrEmpty(messageString))
            {
                messageString = "null";
            }

            return messageString;
        }

        /// <summary>
        /// The subclasses here ignore args; ObjectValidator passes its dot-free name as the first
        /// argument.
        /// </summary>
        public abstract string MakeToJavaScript(params object[] args);
    }

    public class NoInputValidator : Validator
    {
        public override string MakeToJavaScript(params object[] args)
        {
            return string.Format("new Validators.NoInputValidator({0})", GetMessage());
        }
    }

    public class LengthValidator : Validator
    {
        private int max;

        /// <summary>
        /// Max, Min and DoNotTrim carry no attributes, so they are read from child elements of the
        /// same names; Max stays 0 when absent.
        /// </summary>
        public int Max
        {
            get { return max; }
            set { max = value; }
        }

        /// <summary>
        /// int.MinValue marks an unset minimum and is rendered as null, so an explicit -2147483648
        /// in the file also becomes null.
        /// </summary>
        private int min = int.MinValue;

        public int Min
        {
            get { return min; }
            set { min = value; }
        }

        private bool doNotTrim;

        public bool DoNotTrim
        {
            get { return doNotTrim; }
            set { doNotTrim = value; }
        }

        public override string MakeToJavaScript(params object[] args)
        {
            string minString = string.Empty;

            if (int.MinValue.Equals(Min))
            {
                minString = "null";
            }
            else
            {
                minString = Min.ToString();
            }

            // Booleans are lowercased because C# prints True and False; Max 20 with no Min and
            // DoNotTrim unset gives new Validators.LengthValidator(20,null,false,[...]).
            return string.Format("new Validators.LengthValidator({0},{1},{2},{3})", Max.ToString(), minString, DoNotTrim.ToString().ToLower(), GetMessage());
        }
    }

    public class LengthPrefixValidator : Validator
    {
        private int max;

        public int Max
        {
            get { return max; }
            set { max = value; }
        }

        private int min = int.MinValue;

        public int Min
        {
            get { return min; }
            set { min = value; }
        }

        private string prefixion = string.Empty;

        public string Prefixion
        {
            get { return prefixion; }
            set { prefixion = value; }
        }

        private bool caseSensitive;

        public bool CaseSensitive
        {
            get { return caseSensitive; }
            set { caseSensitive = value; }
        }

        public override string MakeToJavaScript(params object[] args)
        {
            string minString = string.Empty;

            if (int.MinValue.Equals(Min))
            {
                minString = "null";
            }
            else
            {
                minString = Min.ToString();
            }

            string caseSensitiveString = this.caseSensitive.ToString().ToLower();
            // Same minimum rule as LengthValidator, with the prefix placed between single quotes;
            // Max 32, Min 4, Prefixion vm and CaseSensitive true give new
            // Validators.LengthPrefixValidator(32,4,'vm',true,[...]).
            return string.Format("new Validators.LengthPrefixValidator({0},{1},'{2}',{3},{4})", Max.ToString(), minString, this.Prefixion, caseSensitiveString, GetMessage());
        }
    }
}
