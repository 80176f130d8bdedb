/*
 * Defines the web console's DPM exception. In every constructor it points the base CommonException
 * at the action resource manager and the shared failure message, and it carries an optional DPM
 * error code, a front-page hint and a detail code.
 */
using System;
using System.Resources;
using WebConsole.Common.Util;
using WebConsole.Dpm.Resources;

namespace WebConsole.Dpm.Util
{
    public class SSCException : CommonException
    {
        public SSCException()
        {
            // Both values are set in each constructor, so an exception built any way resolves its
            // text through the same resources.
            this.ErrorResourceManager = MessageUtil.GetActionResourceManage();
            this.ErrorFailMessage = Messages.Msg_Error_Fail;
        }
        public SSCException(string message)
            : base(message)
        {
            this.ErrorResourceManager = MessageUtil.GetActionResourceManage();
            this.ErrorFailMessage = Messages.Msg_Error_Fail;
        }

        public SSCException(Exception innerException)
            : this(String.Empty, innerException)
        {
            this.ErrorResourceManager = MessageUtil.GetActionResourceManage();
            this.ErrorFailMessage = Messages.Msg_Error_Fail;
        }

        public SSCException(string message, Exception innerException)
            : base(message, innerException)
        {
            this.ErrorResourceManager = MessageUtil.GetActionResourceManage();
            this.ErrorFailMessage = Messages.Msg_Error_Fail;
        }

        private String dpmErrorCode;
        /// <summary>
        /// Stays null until a caller assigns a code.
        /// </summary>
        public String DpmErrorCode
        {
            get { return dpmErrorCode; }
            set { dpmErrorCode = value; }
        }

        /// <summary>
        /// Error Hint for front page.
        /// </summary>
        public String Hint
        {
            get;
            set;
        }

        public String DetailCode
        {
            get;
            set;
        }
    }
}
