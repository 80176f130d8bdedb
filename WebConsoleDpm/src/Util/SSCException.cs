/*
 * An exception that carries DPM error details, namely a DPM error code, a hint and a detail code,
 * on top of CommonException. Every constructor sets the inherited ErrorResourceManager to the
 * action resource manager from MessageUtil. It also sets ErrorFailMessage to the localized failure
 * text, so each instance starts with these defaults whichever constructor is used.
 */
using System;

using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class SSCException : CommonException
    {
        private string dpmErrorCode;


        public string DpmErrorCode
        {
            set { dpmErrorCode = value; }
            get { return dpmErrorCode; }
        }

        public string Hint { get; set; }

        public string DetailCode { get; set; }

        #region > Contructor <

        public SSCException()
        {
            //Set Default ErrorResourceManager
            ErrorResourceManager = MessageUtil.GetActionResourceManage();
            ErrorFailMessage = Resources.Messages.Msg_Error_Fail;
        }

        public SSCException(String message)
            : base(message)
        {
            //Set Default ErrorResourceManager
            ErrorResourceManager = MessageUtil.GetActionResourceManage();
            ErrorFailMessage = Resources.Messages.Msg_Error_Fail;
        }

        /// <summary>
        /// Chains to the message-and-inner constructor, passing an empty string as the message.
        /// </summary>
        public SSCException(Exception innerException)
            : this(string.Empty, innerException)
        {
            //Set Default ErrorResourceManager
            ErrorResourceManager = MessageUtil.GetActionResourceManage();
            ErrorFailMessage = Resources.Messages.Msg_Error_Fail;
        }

        public SSCException(String message, Exception innerException)
            : base(message, innerException)
        {
            //Set Default ErrorResourceManager
            ErrorResourceManager = MessageUtil.GetActionResourceManage();
            ErrorFailMessage = Resources.Messages.Msg_Error_Fail;
        }

        #endregion
    }
}
