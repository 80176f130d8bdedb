/*
 * Base for audit events that report one outcome: subclasses implement Success and the Failure that
 * takes a comment, and the other Failure overloads reduce to that one.
 */
using System;


namespace Caltetix.Dpm.Model
{
    public abstract class JSOXEvent
    {
        public const string KEY_USERNAME = "JSOX_USER";
        public const string KEY_REMOTEMACHINE = "REMOTE_MACHINE";
        public const string KEY_REQUEST_TYPE = "REQUEST_TYPE";
        /// <summary>
        /// 成功した時点で呼ぶ
        /// </summary>
        public abstract void Success();
        /// <summary>
        /// 失敗した時点で呼ぶ
        /// </summary>
        /// <param name="comment"></param>
        public abstract void Failure(string comment);
        /// <summary>
        /// Failure重載
        /// </summary>
        public virtual void Failure() 
        {
            Failure(string.Empty);
        }
        /// <summary>
        /// Failure重載
        /// </summary>
        /// <param name="ex"></param>
        public virtual void Failure(Exception ex) 
        {
            string message;
            // A null exception gives an empty comment instead of throwing; otherwise its Message
            // becomes the comment, which for an OperationException is the ErrorInfo text.
            if (ex != null)
            {
                message = ex.Message;
            }
            else
            {
                message = string.Empty;
            }
            Failure(message);
        }
    }
}
