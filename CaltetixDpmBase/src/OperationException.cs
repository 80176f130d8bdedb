/*
 * Exception type that carries an ErrorInfo alongside the standard message; its Message property
 * prefers the ErrorInfo text and falls back to the base exception message.
 */
using System;
using System.Runtime.Serialization;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
	/// <summary>
	/// Description summary for OperationException.
	/// </summary>
	[Serializable()]
	public class OperationException : Exception
	{
		private const int DefaultErrorCode = 0;

		#region Constructor
		/// <summary>
		/// Leaves Error null, so Message returns the base default text.
		/// </summary>
		public OperationException()
		{
		}
		public OperationException(string message,Exception innerException):base(message,innerException)
		{
			_error = new ErrorInfo(DefaultErrorCode,message);			
		}
		public OperationException(string message) : base(message)
		{
			_error = new ErrorInfo(DefaultErrorCode,message);			
		}
		
        //ライセンスチェックの為のコンストラクタをpublic化
        public OperationException(int errCode,int detailCode,string message,string hint) : base(message)
		{
			// The code is passed first, and the detail code and hint are set afterwards because
			// ErrorInfo has no constructor that takes a hint.
			_error = new ErrorInfo(errCode, message);
			_error.DetailCode = detailCode;
			_error.Hint = hint;
		}
        //ライセンスチェックの為のコンストラクタをpublic化
        public OperationException(int errCode, int detailCode, string message)
            : this(errCode, detailCode, message, string.Empty)
        { }
		
        //ライセンスチェックの為のコンストラクタをpublic化
        public OperationException(int errCode,string message) : this(errCode, ErrorInfo.DefaultDetailCode, message, string.Empty)
		{ }

		protected OperationException( SerializationInfo info, StreamingContext context ) : base( info, context ){}
		#endregion

		#region Property
		public ErrorInfo Error
		{
			get{return _error;}
			set{_error = value;}
		}

		/// <summary>
		/// Falls back to the base message when Error is null or its message is empty, for example
		/// after a caller replaces Error with an ErrorInfo whose message is empty.
		/// </summary>
		public override string Message
		{
			get
			{
				if(this.Error == null || string.IsNullOrEmpty(this.Error.Message))
				{
					return base.Message;
				}
				return this.Error.Message;
			}
		}
		#endregion

		#region Data Member
		private ErrorInfo _error = null;
		#endregion
	}
}
