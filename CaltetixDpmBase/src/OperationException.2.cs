using Caltetix.Dpm.Model;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Caltetix.Dpm
{
    /// <summary>
    /// The Operation error exception.
    /// 
    /// Remind:
    /// Please don't use this exception , Please use FaultException[T] instead.
    /// </summary>
    [Serializable]
    public class OperationException : Exception
    {
        
        /// <summary>
        /// Default Error code.
        /// </summary>
        private const int DefaultErrorCode = 0;
        /// <summary>
        /// Stays null after the parameterless and serialization constructors. Exception
        /// serialization does not carry this field, so a deserialized instance also has no Error.
        /// </summary>
        private ErrorInfo _error;

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public OperationException()
        { 
        
        }

        /// <summary>
        /// Constructor with exception.
        /// </summary>
        /// <param name="message">The detail error message.</param>
        /// <param name="innerException">Exception.</param>
        public OperationException(string message,Exception innerException): base(message, innerException)
        {
            // Error gets the default code 0, so callers reading Error.ErrorCode see 0 rather than
            // null.
            _error = new ErrorInfo(DefaultErrorCode, message);
        }

        /// <summary>
        /// Contstructor with message.
        /// </summary>
        /// <param name="message">The detail error message.</param>
        public OperationException(string message)
            : base(message)
        {
            _error = new ErrorInfo(DefaultErrorCode, message);
        }

        /// <summary>
        /// Contstructor with error code and message.
        /// </summary>
        /// <param name="errCode">Error code.</param>
        /// <param name="detailCode">Error code of japanese server.</param>
        /// <param name="message">The detail error message.</param>
        /// <param name="hint">The error message of japanse server</param>
        public OperationException(int errCode,int detailCode, string message,string hint)
            : base(message)
        {
            // The code and message go through the constructor; DetailCode and Hint are set
            // afterwards. The (errCode, message) overload passes 0 and an empty hint.
            _error = new ErrorInfo(errCode, message);
            _error.DetailCode = detailCode;
            _error.Hint = hint;
        }

        /// <summary>
        /// Contstructor with error code and message.
        /// </summary>
        /// <param name="errCode">Error code.</param>
        /// <param name="detailCode">Error code of japanese server.</param>
        /// <param name="message">The detail error message.</param>
        public OperationException(int errCode, int detailCode, string message)
            : this(errCode, detailCode, message, string.Empty)
        {   
        }

        /// <summary>
        /// Contstructor with error code and message.
        /// </summary>
        /// <param name="errCode">Error code.</param>
        /// <param name="message">The detail error message.</param>
        public OperationException(int errCode,string message):this(errCode,0,message,string.Empty)
        {
            
        }



        /// <summary>
        /// Contstructor with Serialization.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/></param>
        /// <param name="context"><see cref="StreamingContext"/></param>
        protected OperationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        /// <summary>
        /// Operation result.
        /// </summary>
        public ErrorInfo Error
        {
            get
            {
                return _error;
            }
            // Replacing or nulling Error changes what Message returns, because Message reads from
            // Error first.
            set
            {
                _error = value;
            }
        }

        /// <summary>
        /// Error mussage.
        /// </summary>
        public override string Message
        {
            get
            {
                // Falls back to the base message when Error is null or its message is empty. This
                // covers the parameterless and deserialized cases.
                if (Error == null || string.IsNullOrEmpty(Error.Message))
                {
                    return base.Message;
                }
                else
                {
                    return Error.Message;
                }
            }
        }
        
    }
}
