/*
 * Builds OperationExceptions for the console's own error codes, resolving each code's text through
 * ErrorMessage in the current UI culture; static members return ready-made exceptions for common
 * codes.
 */
using System.Runtime.Serialization;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
	/// <summary>
	/// 例外処理クラスの独自例外クラス。
	/// DPM Web Consoleで定義した独自エラーの場合はこちらを使用する。
	/// </summary>
	///
	[System.Serializable()]
	public class InternalOperationException : OperationException
	{
		#region Constructor
			public InternalOperationException()
		{
		}

		public InternalOperationException(string message, System.Exception innerException) 
			: base(message, innerException)
		{
		}

		public InternalOperationException(string message) : base(message)
		{
		}

        /// <summary>
        /// The resolved text becomes both the exception message and the ErrorInfo message, and the
        /// code is stored directly.
        /// </summary>
        public InternalOperationException(int errorCode)
            : base(errorCode, ErrorMessage.GetErrorMessage(errorCode)) { }

		/// <summary>
		/// The base constructor stores code zero, so the real code is written into Error
		/// afterwards; without that line the exception would report no code.
		/// </summary>
		public InternalOperationException(int errorCode, System.Exception innerException)
			: base(ErrorMessage.GetErrorMessage(errorCode), innerException)
		{
			this.Error.ErrorCode = errorCode;
		}

		protected InternalOperationException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		#endregion Constructors
		#region Exceptions
		/// <summary>
		/// Each read builds a new exception, so no instance is shared between throws; this one
		/// carries code 7896.
		/// </summary>
		public static InternalOperationException ArgumentError
		{
			get
			{
				return new InternalOperationException(DpmWebErrorCode.ERR_INVALIDPARAMETER);
			}
		}

		public static InternalOperationException InvalidOperationError
		{
			get
			{
				return new InternalOperationException(DpmWebErrorCode.ERR_INVALIDOPERATION);
			}
		}

		/// <summary>
		/// 対象のリソースが存在しない場合に使用さえる。
		/// </summary>
		public static InternalOperationException ResultCanotBeNull
		{
			get
			{
				return new InternalOperationException(DpmWebErrorCode.ERR_GET_OBJECTINFO);
			}
		}
		#endregion Exceptions

		#region Common Exception
		/// <summary>
		/// 新しいエラー番号を持つ共通のエラーを生成する．
		/// </summary>
		/// <param name="innerException"></param>
		/// <returns></returns>
		public static InternalOperationException NewCommonException(System.Exception innerException)
		{
			// Wraps any exception under ERR_COMMON, code 7890, keeping the original as
			// InnerException.
			return new InternalOperationException(DpmWebErrorCode.ERR_COMMON, innerException);
		}
		#endregion
	}
}
