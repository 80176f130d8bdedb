/*
 * Keeps page errors in the user's ASP.NET session as a stack stored under one fixed key, reached
 * through a single shared instance. Push logs the error and stacks it, creating the stack on first
 * use. Pop removes one entry, ToArray drains the stack and pushes the entries back, and Clear
 * drains it. Every call needs a current HttpContext with session state, because the instance
 * itself holds no per-user data.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace WebConsole.Dpm.Util
{
    [Serializable]
    public sealed class SSCExceptionHandler
    {
        private static log4net.ILog logger = Caltetix.Dpm.DpmLog.WebConsole;

        private static readonly SSCExceptionHandler _instance = new SSCExceptionHandler();


        public static SSCExceptionHandler Instance
        {
            get { return _instance; }
        }


        private const string exceptionStackKey = "exceptionStackKey";


        #region > Public Method <

        public void Push(SSCException exception)
        {
            logger.Error(exception.Message, exception);
            PushToSession(exception);
        }

        public SSCException Pop()
        {
            return PopFromSession();
        }

        public SSCException[] ToArray()
        {
            List<SSCException> exceptions = new List<SSCException>();
            SSCException exception;
            // The loop ends only when PopFromSession throws InvalidOperationException, either
            // because the session has no stack or because the stored stack's Pop throws it. The
            // array lists entries in the order they were popped.
            while (true)
            {
                try
                {
                    exception = PopFromSession();
                }
                catch (InvalidOperationException)
                {
                    SSCException[] errors = exceptions.ToArray();
                    exceptions.Reverse();

                    foreach (SSCException e in exceptions)
                    {
                        PushToSession(e);
                    }

                    return errors;
                }

                exceptions.Add(exception);
            }
        }

        public void Clear()
        {
            // Pops until the same InvalidOperationException; the stack object itself stays in the
            // session.
            while (true)
            {
                try
                {
                    PopFromSession();
                }
                catch (InvalidOperationException)
                {
                    break;
                }
            }
        }

        #endregion


        #region > Private Method <

        private void PushToSession(SSCException exception)
        {
            SSCStack exceptionStack = null;
            // The empty catch means a session value of another type is treated like a missing one
            // and is replaced by a new stack.
            try
            {
                exceptionStack = (SSCStack)HttpContext.Current.Session[exceptionStackKey];
            }
            catch
            { }
            if (null == exceptionStack)
            {
                exceptionStack = new SSCStack();
                HttpContext.Current.Session[exceptionStackKey] = exceptionStack;
            }
            exceptionStack.Push(exception);
        }

        private SSCException PopFromSession()
        {
            SSCStack exceptionStack = (SSCStack)HttpContext.Current.Session[exceptionStackKey];
            if (null == exceptionStack)
            {
                throw new InvalidOperationException();
            }
            return (SSCException)exceptionStack.Pop();
        }

        #endregion
    }
}
