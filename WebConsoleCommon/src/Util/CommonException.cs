/*
 * Carries an error code and builds the shown message from it. The Message property looks up the
 * code's text in a resource manager and inserts that text into the fail-message format string. The
 * resource manager and the fail message are only reachable through protected properties, so a
 * subclass must set both before Message returns looked-up text. Any failure during the lookup
 * falls back to the message passed to the constructor.
 */
using System;
using System.Resources;
using System.Runtime.Serialization;
using System.Text;
using WebConsole.Common.Serialize;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// Common exception,in the common level to use Webconsology of the abnormal operation.
    /// </summary>
    [
        Serializable
    ]
    public class CommonException : System.Exception
    {
        private IResourceManagerAdapter errorResourceManager; //error resource manager
        private string errorFailMessage; //fail message

        /// <summary>
        /// Doubles as the resource key whose text describes the error.
        /// </summary>
        private string errorCodeField; //error code

        /// <summary>
        /// 错误代码,用来构造错误数据
        /// </summary>
        [Serialize(true)]
        public string ErrorCode
        {
            get { return this.errorCodeField; }
            set { this.errorCodeField = value; }
        }
        [Serialize(false)]
        protected IResourceManagerAdapter ErrorResourceManager
        {
            get { return this.errorResourceManager; }
            set { this.errorResourceManager = value; }
        }

        /// <summary>
        /// Format string whose {0} receives the looked-up text. For example, "Operation failed:
        /// {0}" with the text "Disk full" gives "Operation failed: Disk full".
        /// </summary>
        [Serialize(true)]
        protected string ErrorFailMessage
        {
            get { return this.errorFailMessage; }
            set { this.errorFailMessage = value; }
        }

        /// <summary>
        /// Error Message,cover the base Message.
        /// </summary>
        [Serialize(true)]
        public override string Message
        {
            get
            {
                // Any exception from the lookup is swallowed here and the constructor's message is
                // shown instead. This covers a null resource manager, a null fail message, a
                // resource that is not a string, or a format that uses indexes beyond {0}.
                try
                {
                    return GetMessageByErrorCode();
                }
                catch
                {
                    return base.Message;
                }
            }
        }

        /// <summary>
        /// Construct a common exception.
        /// </summary>
        public CommonException()
            : base()
        {
        }

        /// <summary>
        /// Construct a common exception with the specified message.
        /// </summary>
        /// <param name="message"></param>
        public CommonException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Wraps another exception with an empty message, so when the lookup fails, Message is the
        /// empty string.
        /// </summary>
        public CommonException(Exception innerException)
            : this(string.Empty, innerException)
        {
        }

        /// <summary>
        /// Construct a common exception with the specified message and exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CommonException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores only the state kept by System.Exception. The fields declared in this class are
        /// not read from info.
        /// </summary>
        protected CommonException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Seek the error description of Error Code.
        /// </summary>
        /// <returns></returns>
        private string GetMessageByErrorCode()
        {
            // The error code itself is the resource key.
            string msgFormat = (string)this.ErrorResourceManager.GetObject(this.errorCodeField);
            // When the code has no text, the text under the Msg_Error_ShowPage key is used
            // instead, still wrapped in errorFailMessage.
            if (string.IsNullOrEmpty(msgFormat))
            {
                return string.Format(errorFailMessage, (string)this.errorResourceManager.GetObject("Msg_Error_ShowPage"));
            }

            return string.Format(errorFailMessage, msgFormat);

        }

        /// <summary>
        /// This overload and the ones below use the code's own text as the format and fill its
        /// placeholders with the arguments. For example, the text "Host {0} is down" with "web1"
        /// gives "Host web1 is down". A code with no text makes AppendFormat throw.
        /// </summary>
        private string GetMessageByErrorCode(string arg0)
        {
            StringBuilder fmtMessage = new StringBuilder();
            string msgFormat = (string)this.errorResourceManager.GetObject(this.errorCodeField);
            fmtMessage.AppendFormat(msgFormat, arg0);
            return fmtMessage.ToString();
        }

        private string GetMessageByErrorCode(string arg0, string arg1)
        {
            StringBuilder fmtMessage = new StringBuilder();
            string msgFormat = (string)this.errorResourceManager.GetObject(this.errorCodeField);
            fmtMessage.AppendFormat(msgFormat, arg0, arg1);
            return fmtMessage.ToString();
        }

        private string GetMessageByErrorCode(string arg0, string arg1, string arg2)
        {
            StringBuilder fmtMessage = new StringBuilder();
            string msgFormat = (string)this.errorResourceManager.GetObject(this.errorCodeField);
            fmtMessage.AppendFormat(msgFormat, arg0, arg1, arg2);
            return fmtMessage.ToString();
        }

        /// <summary>
        /// The array is passed as the params argument list, so its elements fill {0}, {1} and so on
        /// in order.
        /// </summary>
        private string GetMessageByErrorCode(string[] argArray)
        {
            StringBuilder fmtMessage = new StringBuilder();
            string msgFormat = (string)this.errorResourceManager.GetObject(this.errorCodeField);
            fmtMessage.AppendFormat(msgFormat, argArray);
            return fmtMessage.ToString();
        }
    }
}
