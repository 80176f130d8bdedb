/*
 * Carries one error's code, detail code, message, hint and creation time as a serializable record;
 * OperationException keeps one in its Error property.
 */
using System;

namespace Caltetix.Dpm.Model
{
    [Serializable]
    public class ErrorInfo
    {
        /// <summary>
        /// Zero is used when an error carries no specific code and matches DpmWebErrorCode.None.
        /// </summary>
        public const int DefaultErrorCode = 0;
        public const int DefaultDetailCode = 0;

        private DateTime date;
        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        private int detailCode;
        public int DetailCode
        {
            get { return this.detailCode; }
            set { this.detailCode = value; }
        }

        private int errorCode;
        public int ErrorCode
        {
            get { return this.errorCode; }
            set { this.errorCode = value; }
        }

        private string message;
        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        private string hint;
        public string Hint
        {
            get { return this.hint; }
            set { this.hint = value; }
        }

        public ErrorInfo(int errCode, int detailCode, string message)
        {
            this.ErrorCode = errCode;
            this.DetailCode = detailCode;
            this.Message = message;
            // Hint starts as an empty string rather than null.
            this.hint = string.Empty;
            // The timestamp is taken in UTC when the record is built, not when it is thrown or
            // logged.
            this.Date = DateTime.UtcNow;
        }

        public ErrorInfo(int errCode, string message)
            : this(errCode, DefaultDetailCode, message)
        { }
    }
}
