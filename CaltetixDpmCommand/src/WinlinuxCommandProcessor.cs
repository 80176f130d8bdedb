/*
 * Runs one request/reply exchange with the management server for a WinlinuxCommand. Execute takes
 * a connection from ConnectionManager for the command's manager info and connects it if needed. It
 * then calls Pack to write the request and UnPack to read the reply header. Subclasses override
 * Pack to validate their input and append a body after base.Pack writes the header. They also
 * override GetJSOXEvent so LogSuccess and LogFailure can write an audit entry. Command must be set
 * before Execute. Error replies become OperationException, and failed parameter checks become
 * InternalOperationException 7896.
 */
using System;
using System.Text.RegularExpressions;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// プロトコルプロセッサクラス
	/// </summary>
	public class WinlinuxCommandProcessor : ICommandProcessor
	{
		/// <summary>
		/// エラー詳細情報アプリ側正規表現匹配規則
		/// </summary>
		private const string REGULARPATTERN = @"[0-9]+";

		/// <summary>
		/// コマンド
		/// </summary>
		private WinlinuxCommand command;

		/// <summary>
		/// コマンド取得・設定プロパティ
		/// </summary>
		public WinlinuxCommand Command
		{
			get
			{
				return command;
			}
			set
			{
				command = value;
			}
		}

		/// <summary>
		/// コネクションを作成する。<br />
		/// パケット送信後、結果パケットを受信し、
		/// 結果を再生しMaxwebクラスに返却する。
		/// </summary>
		/// <exception cref="OperationException">動作エラー</exception>
		public virtual void Execute()
		{
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			// The connection comes from ConnectionManager, keyed by the command's manager info. It
			// is connected here only when it is not already connected.
			IConnection conn = ConnectionManager.GetConnection(this.command.ManagerInfo);
			try
			{
				if (!conn.Connected)
				{
					conn.SDConnect();
				}
				// The whole request is written before any of the reply is read. UnPack never runs
				// when Pack throws.
				this.Pack(conn);
				this.UnPack(conn);
			}
			catch (OutOfMemoryException e)
			{
				// The connection is terminated and the failure is logged, then replaced by
				// InternalOperationException 7906, so callers never see the original exception.
				conn.Terminate();
				DpmLog.Trace.Error(string.Format("Failed to execute {0}",this.command.GetType().ToString()),e);
				throw new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES);
			}
			catch (InternalOperationException )
			{
				// Parameter-check and error-reply exceptions are rethrown without terminating the
				// connection.
				throw;
			}
			catch (OperationException )
			{
				throw;
			}
			catch (Exception)
			{
				// Any other exception, including a FormatException from parsing, terminates the
				// connection before it is rethrown.
				conn.Terminate();
				throw;
			}

			// Reached only on success, because every catch branch throws.
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#region パケット生成(Pack生成)
		/// <summary>
		/// パケットを生成
		/// </summary>
		/// <param name="connect">コネクション</param>
		protected virtual void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			// Monitor locks are reentrant, so subclass overrides that already hold this lock can
			// call this method.
			lock (connect)
			{
				this.SendHeadBuffer(connect, command);
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region 結果情報解析(UnPack生成)
        /// <summary>
        /// 結果情報
        /// </summary>
        /// <param name="connect">コネクション</param>
        /// <returns>true：成功</returns>
		protected virtual bool UnPack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool ret;
			lock (connect)
			{
				// The result is always true; every failure surfaces as an exception from
				// RecvHeadBuffer.
				ret = this.RecvHeadBuffer(connect, command);
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }
		#endregion

		#region ヘッダー情報表示
        /// <summary>
        /// ヘッダー情報送信
        /// </summary>
        /// <param name="connect">コネクション</param>
        /// <param name="command">Winlinuxコマンド</param>
		protected void SendHeadBuffer(IConnection connect, WinlinuxCommand command) 
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			lock (connect)
			{
				// The base header is always Length (int), RequestID (short), APIReserve (byte) and
				// APIKind (short), in that order.
				DpmLog.Trace.InfoFormat("[SEND]{0}", command.GetType());
				//<Length>
				connect.WriteInt(command.SendLength);
				//<RequestID>
				connect.WriteShort(command.SendRequestID);
				//<APIReserve>
				connect.WriteByte(command.SendAPIReserve);
				//<APIKind>
				connect.WriteShort(command.SendAPIKind);
				DpmLog.Trace.DebugFormat("[SEND](HEADER){0},{1},{2},{3}", command.SendLength, command.SendRequestID, command.SendAPIReserve, command.SendAPIKind);

				// The old API sends only the base fields. Newer ones add a front block whose
				// reserve byte and four reserve ints are always zero.
				if (!command.IsOldApi)
				{
					//<FrontReserve>
					connect.WriteByte(0);
					//<FrontVersion>
					connect.WriteShort(command.SendVersion);
					//<FrontSize>
					connect.WriteShort(command.SendHeadSize);
					//<FrontAPIKind>
					connect.WriteShort(command.SendRequestType);
					//<Reserve0>
					connect.WriteInt(0);
					//<Reserve1>
					connect.WriteInt(0);
					//<Reserve2>
					connect.WriteInt(0);
					//<Reserve3>
					connect.WriteInt(0);
					DpmLog.Trace.DebugFormat("[SEND](HEADER)0,{0},{1},{2},0,0,0", command.SendVersion, command.SendHeadSize, command.SendRequestType);
				}				
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
        /// <summary>
        /// 受信ヘッダ情報表示
        /// </summary>
        /// <param name="connect">コネクション</param>
        /// <param name="command">Winlinuxコマンド</param>
        /// <returns>true:成功</returns>
		protected bool RecvHeadBuffer(IConnection connect,WinlinuxCommand command)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			string[] str = new string[0];
			lock (connect)
			{
				DpmLog.Trace.InfoFormat("[RECV]{0}", command.GetType());
				// An old-API reply starts with a short length (the request used an int), then
				// APIReserve, APIKind and a boolean result. The detail code and message follow
				// only when the result is false.
				if (command.IsOldApi)
				{
					//Length
					int length = connect.ReadShort();
					//APIReserve
					byte apiReserve = connect.ReadByte();
					//<APIKind>
					short apiKind = connect.ReadShort();
					//Result
					command.RecResult = connect.ReadBoolean();
					DpmLog.Trace.DebugFormat("[RECV](HEADER){0},{1},{2},{3}", length, apiReserve, apiKind, command.RecResult);
					if (!command.RecResult)
					{
						//Details Code
						command.RecErrorInfo.DetailCode = connect.ReadInt();
						//Error Message
						string errorMessage = connect.ReadString(command.IsOldApi);
						// The message must split into exactly two parts at the colon. With no
						// colon or with more than one, the whole text becomes the message and
						// error code 0 is thrown.
						str = errorMessage.Split(ResourceMessages.SPLITCOLON);
						if (2 != str.Length)
						{
							command.RecErrorInfo.Message = errorMessage;
							DpmLog.Trace.Warn(0.ToString() + ResourceMessages.SPLITCOLON + command.RecErrorInfo.Message);
							throw new OperationException(0, command.RecErrorInfo.Message);
						}
						else
						{
							//str[0]->Error Code --> str[1]->Error Message
							//切除Agent提示信息中的冒号前面部分的数字
							string errorCodeStr = str[0].Trim();
							// Example: "E123: not found" gives code 123 and message " not found",
							// leading space kept. If the part before the colon has no digits,
							// error code 0 is used.
							Match errorCodeMatch = Regex.Match(errorCodeStr, REGULARPATTERN);
							command.RecErrorInfo.ErrorCode = errorCodeMatch.Success ? Convert.ToInt32(errorCodeMatch.Value) : 0;
							command.RecErrorInfo.Message = str[1];
							DpmLog.Trace.Warn(command.RecErrorInfo.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + command.RecErrorInfo.Message);
							// Only the old-API path passes the detail code to the exception.
							throw new OperationException(command.RecErrorInfo.ErrorCode, command.RecErrorInfo.DetailCode, command.RecErrorInfo.Message);

						}
					}
				}
				else
				{
					//Length
					int length = connect.ReadInt();
					//Reserve
					short reserve = connect.ReadShort();
					//APIReserve
					byte apiReserve = connect.ReadByte();
					//<APIKind>
					short apiKind = connect.ReadShort();

					//<FrontReserve>
					byte frontreserve = connect.ReadByte();
					//<FrontVersion>
					short frontversion = connect.ReadShort();
					//<FrontSize>
					short frontsize = connect.ReadShort();
					//<FrontAPIKind>
					command.RecRequestType = connect.ReadShort();
					//<Reserve0>
					int reserve0 = connect.ReadInt();
					//<Reserve1>
					int reserve1 = connect.ReadInt();
					//<Reserve2>
					int reserve2 = connect.ReadInt();
					//<Reserve3>
					int reserve3 = connect.ReadInt();

					DpmLog.Trace.DebugFormat("[RECV](HEADER){0},{1},{2},{3}", length, reserve, apiReserve, apiKind);
					DpmLog.Trace.DebugFormat("[RECV](HEADER){0},{1},{2},{3},{4},{5},{6},{7}", frontreserve, frontversion, frontsize, command.RecRequestType, reserve0, reserve1, reserve2, reserve3);

					// A nonzero front request type marks an error reply followed by its message;
					// zero means success and nothing more is read.
					if (command.RecRequestType != 0)//RequestResult
					{
						//Error Message
						string errorMessage = connect.ReadString(command.IsOldApi);
						str = errorMessage.Split(ResourceMessages.SPLITCOLON);
						if (2 != str.Length)
						{
							command.RecErrorInfo.Message = errorMessage;
							DpmLog.Trace.Warn(0.ToString() + ResourceMessages.SPLITCOLON + command.RecErrorInfo.Message);
							throw new OperationException(0, command.RecErrorInfo.Message);
						}
						else
						{
							//str[0]->Error Code --> str[1]->Error Message
							//切除Agent提示信息中的冒号前面部分的数字
							string errorCodeStr = str[0].Trim();
							Match errorCodeMatch = Regex.Match(errorCodeStr, REGULARPATTERN);
							command.RecErrorInfo.ErrorCode = errorCodeMatch.Success ? Convert.ToInt32(errorCodeMatch.Value) : 0;
							command.RecErrorInfo.Message = str[1];
							DpmLog.Trace.Warn(command.RecErrorInfo.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + command.RecErrorInfo.Message);
							// Same split and code extraction as the old-API path, but no detail
							// code is passed.
							throw new OperationException(command.RecErrorInfo.ErrorCode, command.RecErrorInfo.Message);

						}
					}
				}
            }
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // Every error path above throws, so this point means success.
            return true;
		}
		#endregion
		#region 物理的にはエラー、ユーザ認識上は正常処理ログ出力生成

        /// <summary>
        /// ユーザ認識出来る正常エラーメッセージ
        /// </summary>
        /// <param name="key">メッセージキー情報</param>
        protected void CheckParamWarnLog(string key)
        {
            // Logs the text for the key, then always throws InternalOperationException 7896.
            // Subclasses call it before base.Pack, so no bytes are written, and Execute rethrows
            // it without terminating the connection.
            DpmLog.Trace.Warn(ResourceMessages.GetMessageFromResource(key));
            InternalOperationException iex = new InternalOperationException(DpmWebErrorCode.ERR_INVALIDPARAMETER);
            DpmLog.Trace.Warn(iex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + iex.Error.Message);
            throw iex;
        }
		#endregion

		#region ログ

        /// <summary>
        /// ログ
        /// </summary>
        /// <returns>ログ</returns>
        protected virtual JSOXEvent GetJSOXEvent()
        {
            // The base returns null, so LogSuccess and LogFailure write nothing unless a subclass
            // supplies an event.
            return null;
        }
        /// <summary>
        /// 正常ログ
        /// </summary>
        public void LogSuccess()
        {
            // Independent of Execute; the caller chooses this method or LogFailure after Execute
            // returns or throws.
            JSOXEvent eve = GetJSOXEvent();
            if (eve != null)
            {
               eve.Success();
            }
        }
        /// <summary>
        /// 非正常ログ
        /// </summary>
        /// <param name="ex">例外</param>
        public void LogFailure(Exception ex)
        {
            JSOXEvent eve = GetJSOXEvent();
            if (eve != null)
            {
                eve.Failure(ex);
            }
        }
		#endregion
    }
}
