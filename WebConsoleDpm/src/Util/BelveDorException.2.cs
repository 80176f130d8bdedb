using System;

namespace WebConsole.Dpm.Util
{
    public class BelveDorException : System.Exception
    {
        public BelveDorException() { }
        public BelveDorException(string message) : base(message) { }
        /// <summary>
        /// Wraps the underlying cause, exposed through InnerException.
        /// </summary>
        public BelveDorException(string message, Exception innerException) : base(message, innerException) { }
    }
}
