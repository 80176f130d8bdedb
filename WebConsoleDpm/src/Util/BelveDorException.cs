/*
 * An Exception subclass that adds no members; its three constructors only pass a message and an
 * inner exception to Exception.
 */
using System;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// 网页层错误
    /// </summary>
    public class BelveDorException : Exception
    {
        public BelveDorException()
        {
        }

        public BelveDorException(String message)
            : base(message)
        {
        }

        public BelveDorException(String message, Exception innerException)
            : base(message, innerException)
        {
        }



    }
}
