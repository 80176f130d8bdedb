using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Caltetix.Dpm
{
    [Serializable]
    public class InternalOperationException : OperationException
    {
        #region Static Methods

        /// <summary>
        /// Each read builds a new instance, so throwing one never shares stack trace or Error state
        /// with another throw.
        /// </summary>
        public static InternalOperationException ArgumentError
        {
            get
            {
                return new InternalOperationException(7896);
            }
        }

        public static InternalOperationException InvalidOperationError
        {
            get
            {
                return new InternalOperationException(7898);
            }
        }

        public static InternalOperationException ResultCanotBeNull
        {
            get
            {
                return new InternalOperationException(7891);
            }
        }

        /// <summary>
        /// Wraps any exception under code 7890 and keeps the original as InnerException.
        /// </summary>
        public static InternalOperationException NewCommonException(Exception innerException)
        {
            // Goes through the (code, inner) constructor, which patches the code in afterwards.
            InternalOperationException error = new InternalOperationException(7890, innerException);
            return error;
        }
        #endregion

        /// <summary>
        /// Contstructor
        /// </summary>
        public InternalOperationException()
            : base()
        { }

        /// <summary>
        /// Contstructor
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="innerException">Base exception.</param>
        public InternalOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Contstructor
        /// </summary>
        public InternalOperationException(string message)
            : base(message)
        { }


        /// <summary>
        /// Contstructor with error code
        /// </summary>
        public InternalOperationException(int errorCode)
            : base(errorCode,Model.ErrorMessage.GetErrorMessage(errorCode))
        {
        }

        /// <summary>
        /// Contstructor with error code
        /// </summary>
        public InternalOperationException(int errorCode, Exception innerException)
            : base(Model.ErrorMessage.GetErrorMessage(errorCode), innerException)
        {
            // The base (message, inner) constructor stores code 0. The real code has to be written
            // here, after Error exists. DetailCode stays 0 and Hint is not set.
            Error.ErrorCode = errorCode;
        }

        /// <summary>
        /// Contstructor with Serialization.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/></param>
        /// <param name="context"><see cref="StreamingContext"/></param>
        protected InternalOperationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
