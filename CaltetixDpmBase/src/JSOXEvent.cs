using System;

namespace Caltetix.Dpm
{
    /// <summary>
    /// JSOXEvent返却
    /// </summary>
    public abstract class JSOXEvent
    {
        /// <summary>
        /// ユーザ名格納キー
        /// </summary>
        public const string KEY_USERNAME = "JSOX_USER";

        /// <summary>
        /// リモートマシン格納キー
        /// </summary>
        public const string KEY_REMOTEMACHINE = "REMOTE_MACHINE";

        /// <summary>
        /// リクエスト種別格納キー
        /// </summary>
        public const string KEY_REQUEST_TYPE = "REQUEST_TYPE";

        /// <summary>
        /// 成功を通知する
        /// </summary>
        public abstract void Success();

        /// <summary>
        /// 失敗を通知する
        /// </summary>
        /// <param name="comment">コメントを発行する文字列、nullの場合は、何も出力しない</param>
        public abstract void Failure(string comment);

        /// <summary>
        /// 失敗を通知する
        /// </summary>
        public virtual void Failure()
        {
            // Passes an empty comment rather than null.
            Failure(string.Empty);
        }

        /// <summary>
        /// 失敗を通知する
        /// </summary>
        /// <param name="ex">発行する例外クラスを表示、nullの場合は、何も出力しない</param>
        public virtual void Failure(Exception ex)
        {
            string comment;

            // A null exception becomes an empty comment; otherwise only its Message is reported,
            // not the stack trace.
            if (ex != null)
            {
                comment = ex.Message;
            }
            else
            {
                comment = string.Empty;
            }

            Failure(comment);
        }
    }
}
