/*
 * Keeps a per-user stack of SSCException objects in the HTTP session behind one shared handler
 * instance. Push logs each exception at error level and stores it, Pop takes the newest one,
 * ToArray reads the whole stack and puts it back, and Clear pops until nothing is left. All state
 * lives in the session under one key, so every call needs HttpContext.Current with a session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using log4net;
using Caltetix.Dpm;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// implement SSCExceptionHandler Class
    /// </summary>
    [Serializable]
    public sealed class SSCExceptionHandler
    {
        private const string exceptionStackKey = "exceptionStackKey";
        private static ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// One instance serves every user because it holds no per-user data; each user's stack
        /// lives in that user's own session.
        /// </summary>
        private static readonly SSCExceptionHandler _instance = new SSCExceptionHandler();


        public static SSCExceptionHandler Instance
        {
            get { return _instance; }
        }

        public void Push(SSCException exception)
        {
            logger.Error(exception.Message, exception);
            PushToSession(exception);
        }

        public SSCException Pop()
        {
            return PopFromSession();
        }

        /// <summary>
        /// Convert SSCExceptionHandler to Array, pushing the messages back into the SSCExceptionHandler afterwards
        /// </summary>
        /// <returns>SSCException[]</returns>
        public SSCException[] ToArray()
        {
            List<SSCException> sscExpList = new List<SSCException>();

            try
            {
                while (true)
                {
                    // The loop ends only when PopFromSession throws InvalidOperationException,
                    // which the catch turns into the normal result.
                    SSCException obj = PopFromSession();
                    sscExpList.Add(obj);
                }
            }
            catch (InvalidOperationException)
            {
                //eat exception
                SSCException[] expArray = sscExpList.ToArray();
                //restore original Exception Stack
                for (int i = sscExpList.Count - 1; i >= 0; i--)
                {
                    // Pushing back from the last popped item restores the order. A stack A, B, C
                    // with C on top pops as C, B, A, is returned in that order, and is then pushed
                    // back as A, B, C.
                    PushToSession(sscExpList[i]);
                }
                return expArray;
            }
        }

        public void Clear()
        {
            try
            {
                while (true)
                {
                    PopFromSession();
                }
            }
            catch (InvalidOperationException)
            {
                //eat exception
            }
        }

        private void PushToSession(SSCException exception)
        {
            SSCStack stack = null;
            try
            {
                // A session value that is not an SSCStack throws on the cast; the empty catch
                // leaves stack null, so a new stack replaces it.
                stack = (SSCStack)HttpContext.Current.Session[exceptionStackKey];
            }
            catch { }

            if (stack == null)
            {
                stack = new SSCStack();
                HttpContext.Current.Session[exceptionStackKey] = stack;
            }

            stack.Push(exception);
        }

        /// <summary>
        /// With no stack in the session this throws InvalidOperationException, as an empty
        /// stack does, which ToArray and Clear catch.
        /// </summary>
        private SSCException PopFromSession()
        {
            SSCStack stack = (SSCStack)HttpContext.Current.Session[exceptionStackKey];
            if (stack == null)
            {
                throw new InvalidOperationException("Stack empty.");
            }
            return (SSCException)stack.Pop();
        }
    }
}
